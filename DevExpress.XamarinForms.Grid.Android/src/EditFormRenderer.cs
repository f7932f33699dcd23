/*
 * Builds the native Android edit form for a Forms EditFormView and links the two. When the
 * renderer has no native control yet, OnElementChanged finds the edited item's row in the grid and
 * converts the element's fonts, colors and paddings into native appearance values. It gets
 * per-column view info from GetEditFormViewInfo, then installs the native view and gives the
 * element a controller that wraps it.
 */
using Com.Devexpress.Dxgrid.Editform;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using Color = Android.Graphics.Color;
using Rect = Android.Graphics.Rect;
using DevExpress.XamarinForms.DataGrid.Android;

namespace DevExpress.XamarinForms.DataGrid.Android {
	public class EditFormRenderer : ViewRenderer<EditFormView, GridEditFormView> {
		public EditFormRenderer(Context context) : base(context) {
		}
		protected override void OnElementChanged(ElementChangedEventArgs<EditFormView> e) {
			base.OnElementChanged(e);
			// The native view is built only while no control exists, so a later element change
			// keeps the existing view instead of rebuilding it.
			if (Control == null) {
				if (e.NewElement != null) {
					var editForm = e.NewElement;
					var handle = editForm.DataGridView.FindRowByItem(editForm.Item);
					// The native view takes a visible index, not the row handle, so the handle is
					// converted here.
					var visibleIndex = editForm.DataGridView.GetVisibleIndexByRowHandle(handle);
					var font = Font.OfSize(editForm.FontFamily, editForm.FontSize).WithAttributes(editForm.FontAttributes);
					var typeface = font.ToTypeface();
					var errorFont = Font.OfSize(editForm.ErrorFontFamily, editForm.ErrorFontSize).WithAttributes(editForm.ErrorFontAttributes);
					var errorTypeface = errorFont.ToTypeface();
					// The int casts truncate the converted pixel sizes and offsets to whole
					// pixels.
					AppearanceBase appearance = new AppearanceBase() {
						Typeface = typeface,
						TextColor = editForm.FontColor.ToNative(),
						Padding = FormsToNativeConverter.ToRect(Context, editForm.Padding),
						TextSize = (int)Context.ToPixels(editForm.FontSize),
						ErrorTextColor = editForm.ErrorFontColor.ToNative(),
						ErrorTextSize = (int)Context.ToPixels(editForm.ErrorFontSize),
						ErrorTypeface = errorTypeface,
						ErrorTopOffset = (int)Context.ToPixels(editForm.ErrorTopOffset),
						ErrorMinBottomOffset = (int)Context.ToPixels(editForm.ErrorMinBottomOffset),
					};
					Rect nativeRect = FormsToNativeConverter.ToRect(Context, editForm.ItemPadding);
					GridEditFormView view = new GridEditFormView(Context,
						new EditFormDataProvider(Context, editForm.ViewModel, editForm.DataGridView),
						GetEditFormViewInfo(editForm, new EditFormCellDataProvider(editForm.ViewModel)).ToArray(), visibleIndex, appearance, nativeRect);
					SetNativeControl(view);
					// This runs after SetNativeControl, so the controller wraps the view that the
					// renderer now hosts.
					editForm.EditFormController = new EditFormController(view);
				}
			}
		}

		private List<GridEditFormViewInfo> GetEditFormViewInfo(EditFormView formsForm, DevExpress.XamarinForms.DataGrid.Internal.ICellDataProvider gridDataProvider) {
			List<GridEditFormViewInfo> columnInfo = new List<GridEditFormViewInfo>();
			// Without a grid there are no columns to describe, so an empty list is returned.
			if (formsForm.DataGridView == null) {
				return columnInfo;
			}
			return ModelFactory.GetEditFormColumnModels(
				formsForm.DataGridView, Context, gridDataProvider);
		}
	}
}
