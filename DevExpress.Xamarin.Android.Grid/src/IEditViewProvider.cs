/*
 * Binds a Java interface that supplies an editable View for an index and is later called to close
 * it.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/EditViewProvider", "", "DevExpress.XamarinAndroid.Grid.IEditViewProviderInvoker")]
	public interface IEditViewProvider : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Takes the View together with its int index and returns void, as the trailing V in the
		/// JNI signature shows.
		/// </summary>
		[Register ("closeEditableView", "(Landroid/view/View;I)V", "GetCloseEditableView_Landroid_view_View_IHandler:DevExpress.XamarinAndroid.Grid.IEditViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		void CloseEditableView (View view, int index);

		/// <summary>
		/// Receives only an index and no Context, so any View must be built with a context the
		/// implementation already holds.
		/// </summary>
		[Register ("getEditableView", "(I)Landroid/view/View;", "GetGetEditableView_IHandler:DevExpress.XamarinAndroid.Grid.IEditViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		View GetEditableView (int index);
	}
}
