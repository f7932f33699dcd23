/*
 * Binds a Java interface that supplies the View for a swipe button, given a Context and the row
 * index.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/SwipeButtonViewProvider", "", "DevExpress.XamarinAndroid.Grid.ISwipeButtonViewProviderInvoker")]
	public interface ISwipeButtonViewProvider : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The JNI signature takes a Context and an int and returns a View.
		/// </summary>
		[Register ("getView", "(Landroid/content/Context;I)Landroid/view/View;", "GetGetView_Landroid_content_Context_IHandler:DevExpress.XamarinAndroid.Grid.ISwipeButtonViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		View GetView (Context context, int rowIndex);
	}
}
