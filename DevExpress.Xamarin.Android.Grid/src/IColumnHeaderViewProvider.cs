/*
 * Declares a Java interface with one method that returns an Android view for a context and a
 * column index, and Java implementations are wrapped through the invoker named in Register.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register("com/devexpress/dxgrid/providers/ColumnHeaderViewProvider", "", "DevExpress.XamarinAndroid.Grid.IColumnHeaderViewProviderInvoker")]
	public interface IColumnHeaderViewProvider : IJavaObject {
		[Register("getColumnHeaderView", "(Landroid/content/Context;I)Landroid/view/View;", "GetGetColumnHeaderView_Landroid_content_Context_IHandler:DevExpress.XamarinAndroid.Grid.IColumnHeaderViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		View GetColumnHeaderView(Context context, int columnIndex);
	}
}
