/*
 * Binds a Java callback that receives the row index when a swipe button is tapped and returns
 * nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/SwipeButtonAction", "", "DevExpress.XamarinAndroid.Grid.ISwipeButtonActionInvoker")]
	public interface ISwipeButtonAction : IJavaObject, IDisposable, IJavaPeerable {

		[Register ("onTap", "(I)V", "GetOnTap_IHandler:DevExpress.XamarinAndroid.Grid.ISwipeButtonActionInvoker, DevExpress.Xamarin.Android.Grid")]
		void OnTap (int rowIndex);
	}
}
