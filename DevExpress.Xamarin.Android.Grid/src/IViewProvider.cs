/*
 * Binds a Java interface that creates a View for an index and later fills it from a data provider
 * field for a given row.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/ViewProvider", "", "DevExpress.XamarinAndroid.Grid.IViewProviderInvoker")]
	public interface IViewProvider : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Creates the View from a Context and an int index.
		/// </summary>
		[Register ("requestView", "(Landroid/content/Context;I)Landroid/view/View;", "GetRequestView_Landroid_content_Context_IHandler:DevExpress.XamarinAndroid.Grid.IViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		View RequestView (Context context, int index);

		/// <summary>
		/// Takes the View, a data provider, a field name and a row index; the data provider crosses
		/// JNI as the Java DataProvider type.
		/// </summary>
		[Register ("updateView", "(Landroid/view/View;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/lang/String;I)V", "GetUpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_IHandler:DevExpress.XamarinAndroid.Grid.IViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		void UpdateView (View view, IDataProvider dataProvider, string fieldName, int rowIndex);
	}
}
