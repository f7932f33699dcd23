/*
 * Binds a Java base interface that creates a View for a group row and updates it later, each time
 * given a Context and a row index.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/GroupRowViewProviderBase", "", "DevExpress.XamarinAndroid.Grid.IGroupRowViewProviderBaseInvoker")]
	public interface IGroupRowViewProviderBase : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Builds a View from a Context and an int row index.
		/// </summary>
		[Register ("getView", "(Landroid/content/Context;I)Landroid/view/View;", "GetGetView_Landroid_content_Context_IHandler:DevExpress.XamarinAndroid.Grid.IGroupRowViewProviderBaseInvoker, DevExpress.Xamarin.Android.Grid")]
		View GetView (Context context, int rowIndex);

		/// <summary>
		/// Gets an existing View to refresh along with the Context and the row index, and returns
		/// void.
		/// </summary>
		[Register ("updateView", "(Landroid/content/Context;Landroid/view/View;I)V", "GetUpdateView_Landroid_content_Context_Landroid_view_View_IHandler:DevExpress.XamarinAndroid.Grid.IGroupRowViewProviderBaseInvoker, DevExpress.Xamarin.Android.Grid")]
		void UpdateView (Context context, View view, int rowIndex);
	}
}
