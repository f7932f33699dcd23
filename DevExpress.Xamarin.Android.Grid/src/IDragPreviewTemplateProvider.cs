/*
 * Binds a Java provider interface to C#, so a managed implementation can return a drag preview
 * View for one row when the Java side asks for it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/DragPreviewTemplateProvider", "", "DevExpress.XamarinAndroid.Grid.IDragPreviewTemplateProviderInvoker")]
	public interface IDragPreviewTemplateProvider : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The JNI signature takes a Context and an int and returns a View; the connector names the
		/// invoker handler that routes Java calls to C#.
		/// </summary>
		[Register ("getDragPreview", "(Landroid/content/Context;I)Landroid/view/View;", "GetGetDragPreview_Landroid_content_Context_IHandler:DevExpress.XamarinAndroid.Grid.IDragPreviewTemplateProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		View GetDragPreview (Context context, int rowIndex);
	}
}
