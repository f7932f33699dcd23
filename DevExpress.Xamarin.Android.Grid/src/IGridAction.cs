/*
 * Binds a Java callback interface so a managed implementation can answer the Java side's questions
 * about dragging and dropping rows, loading more data and closing the editor. It also receives
 * notices of cell gestures and selection changes. Each Register attribute pairs a Java method name
 * and JNI signature with the invoker handler that carries the call into C#. The query methods
 * return bool or an appearance object, and the rest return void.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/GridAction", "", "DevExpress.XamarinAndroid.Grid.IGridActionInvoker")]
	public interface IGridAction : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Takes one row index and returns a JNI boolean (Z), unlike DropRow, which takes two
		/// indices.
		/// </summary>
		[Register ("canDragRow", "(I)Z", "GetCanDragRow_IHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CanDragRow (int rowIndex);

		/// <summary>
		/// Takes source and target row indices, the same pair that DropRow receives.
		/// </summary>
		[Register ("canDropRow", "(II)Z", "GetCanDropRow_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CanDropRow (int sourceRowIndex, int targetRowIndex);

		/// <summary>
		/// Pairs with LoadMore, and both take no arguments.
		/// </summary>
		[Register ("canLoadMore", "()Z", "GetCanLoadMoreHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CanLoadMore ();

		/// <summary>
		/// The four cell gesture callbacks share one signature: a GridElement plus row and column
		/// indices, returning void.
		/// </summary>
		[Register ("cellDoubleTap", "(Lcom/devexpress/dxgrid/models/GridElement;II)V", "GetCellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void CellDoubleTap (GridElement element, int rowIndex, int columnIndex);

		[Register ("cellLongPress", "(Lcom/devexpress/dxgrid/models/GridElement;II)V", "GetCellLongPress_Lcom_devexpress_dxgrid_models_GridElement_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void CellLongPress (GridElement element, int rowIndex, int columnIndex);

		[Register ("cellTap", "(Lcom/devexpress/dxgrid/models/GridElement;II)V", "GetCellTap_Lcom_devexpress_dxgrid_models_GridElement_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void CellTap (GridElement element, int rowIndex, int columnIndex);

		[Register ("cellTapConfirmed", "(Lcom/devexpress/dxgrid/models/GridElement;II)V", "GetCellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void CellTapConfirmed (GridElement element, int rowIndex, int columnIndex);

		/// <summary>
		/// Both the argument and the result are booleans, per the (Z)Z signature.
		/// </summary>
		[Register ("closeEditor", "(Z)Z", "GetCloseEditor_ZHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CloseEditor (bool commit);

		[Register ("dropRow", "(II)V", "GetDropRow_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void DropRow (int sourceRowIndex, int targetRowIndex);

		[Register ("loadMore", "()V", "GetLoadMoreHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void LoadMore ();

		/// <summary>
		/// The Java name in the Register attribute has to match the Java method exactly; the
		/// managed name only follows it.
		/// </summary>
		[Register ("pullTeRefresh", "()V", "GetPullTeRefreshHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void PullTeRefresh ();

		/// <summary>
		/// Returns an AppearanceBase for one row and column, passed back across JNI as a Java
		/// object reference.
		/// </summary>
		[Register ("requestCustomCellViewInfo", "(II)Lcom/devexpress/dxgrid/models/AppearanceBase;", "GetRequestCustomCellViewInfo_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		AppearanceBase RequestCustomCellViewInfo (int rowIndex, int columnIndex);

		/// <summary>
		/// Reports a selection with an Android View plus row and column indices instead of a
		/// GridElement.
		/// </summary>
		[Register ("selectionChanged", "(Landroid/view/View;II)V", "GetSelectionChanged_Landroid_view_View_IIHandler:DevExpress.XamarinAndroid.Grid.IGridActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void SelectionChanged (View view, int rowIndex, int columnIndex);
	}
}
