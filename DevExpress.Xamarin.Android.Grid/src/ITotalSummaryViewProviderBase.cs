/*
 * Binds a Java base interface that builds the total summary View for one column from a Context and
 * a column index.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/TotalSummaryViewProviderBase", "", "DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBaseInvoker")]
	public interface ITotalSummaryViewProviderBase : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The JNI signature takes a Context and an int and returns a View.
		/// </summary>
		[Register ("getTotalSummaryView", "(Landroid/content/Context;I)Landroid/view/View;", "GetGetTotalSummaryView_Landroid_content_Context_IHandler:DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBaseInvoker, DevExpress.Xamarin.Android.Grid")]
		View GetTotalSummaryView (Context context, int columnIndex);
	}
}
