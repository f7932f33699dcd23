/*
 * Supplies Android cell views for a column whose template may resolve differently per row. Each
 * cell is a ViewContainer whose child is either a rendered Forms template or a native TextView
 * from the wrapped provider. RequestView builds the first child through GetContainer, and
 * UpdateView swaps the child for a recycled row when the resolved template appears or disappears.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using TextAlignment = Xamarin.Forms.TextAlignment;
using IDataProvider = DevExpress.XamarinAndroid.Grid.IDataProvider;

namespace DevExpress.XamarinForms.DataGrid.Android.Internal {
	public class TemplateSelectorViewProvider : ViewEditViewProvider {
		/// <summary>
		/// Fallback provider used whenever no template resolves for a row; GetNativeView expects it
		/// to return a TextView.
		/// </summary>
		readonly IViewProvider nativeViewProvider;
		readonly GridColumn gridColumn;

		public TemplateSelectorViewProvider(Context context, DataGridView gridView, ICellDataProvider dataProvider, 
			GridColumn gridColumn, DataTemplate viewTemplate, DataTemplate editTemplate, IViewProvider nativeViewProvider)
			: base(context, gridView, dataProvider, gridColumn.FieldName, viewTemplate, editTemplate) {
			this.gridColumn = gridColumn;
			this.nativeViewProvider = nativeViewProvider;
		}
		public override AView RequestView(Context context, int viewIndex) {
			return new ViewContainer(context) {
				Child = GetContainer(context, viewTemplate, viewIndex)
			};
		}
		AView GetNativeView() {
			TextView child = (TextView)nativeViewProvider.RequestView(context, int.MinValue);
			var cellStyle = DataGridView.GetActualCellStyle(this.gridColumn);
			// The two alignments are OR-ed into one gravity value; for example Center horizontally
			// and End vertically gives CenterHorizontal | Bottom, while a value outside the three
			// cases adds no flag for that axis.
			var setGravity = new GravityFlags();
			switch (this.gridColumn.HorizontalContentAlignment) {
				case TextAlignment.Center:
					setGravity |= GravityFlags.CenterHorizontal;
					break;
				case TextAlignment.End:
					setGravity |= GravityFlags.End;
					break;
				case TextAlignment.Start:
					setGravity |= GravityFlags.Start;
					break;
			}
			switch (this.gridColumn.VerticalContentAlignment) {
				case TextAlignment.Center:
					setGravity |= GravityFlags.CenterVertical;
					break;
				case TextAlignment.End:
					setGravity |= GravityFlags.Bottom;
					break;
				case TextAlignment.Start:
					setGravity |= GravityFlags.Top;
					break;
			}
			child.Gravity = setGravity;
			// Gravity mode makes the view align its text by the gravity computed above.
			child.TextAlignment = global::Android.Views.TextAlignment.Gravity;
			// Padding from the resolved cell style is in Forms units and is converted to pixels
			// for this context.
			child.SetPadding(FormsToNativeConverter.ToPixels(cellStyle.Padding.Left, context),
				FormsToNativeConverter.ToPixels(cellStyle.Padding.Top, context),
				FormsToNativeConverter.ToPixels(cellStyle.Padding.Right, context),
				FormsToNativeConverter.ToPixels(cellStyle.Padding.Bottom, context));
			return child;
		}
		protected override AView GetContainer(Context context, DataTemplate dataTemplate, int viewIndex) {
			// A null template from GetTemplate means this row falls back to the native text view.
			object bindingContext = GetBindingContext(viewIndex, null);
			var template = GetTemplate(bindingContext, dataTemplate);
			if (template == null) {
				return GetNativeView();
			}
			return new RendererContainer(context, this.GetRenderer(context, template, bindingContext), template);
		}
		public override void UpdateView(AView view, IDataProvider dataProvider, string fieldName, int rowIndex) {
			// The template candidate is the column's DisplayTemplate only when the column is a
			// TemplateColumn; otherwise null is passed to GetTemplate.
			DataTemplate customTemplate = (this.gridColumn as TemplateColumn)?.DisplayTemplate;
			object bindingContext = GetBindingContext(rowIndex, null);
			ViewContainer container = (ViewContainer)view;
			var template = GetTemplate(bindingContext, customTemplate);
			if (template != null) {
				// An existing RendererContainer is kept and only rebound, so no new renderer is
				// made on each update.
				if (!(container.Child is RendererContainer)) {
					container.Child = new RendererContainer(context, GetRenderer(context, template, bindingContext), template);
				}
				// The delegate turns the cell's CellData value into text, or null when the value
				// is null.
				this.UpdateViewCore(context, (RendererContainer)container.Child, this.viewTemplate, this.GetBindingContext(rowIndex, null), (cellContext) => (((CellData)cellContext).Value)?.ToString(), rowIndex);
			} else {
				// The renderer is recycled before the native view takes its place; a native child
				// already present is reused and only refreshed.
				if (container.Child is RendererContainer) {
					this.RecycleViewCore(container.Child);
					container.Child = GetNativeView();
				}
				this.nativeViewProvider.UpdateView(container.Child, dataProvider, fieldName, rowIndex);
			}
		}
	}
}
