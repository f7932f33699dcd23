/*
 * Binds a Java data source for a picker that reports how many items it holds and the text of each
 * item. It also maps between a row and that row's item index, in both directions.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/PickerDataProvider", "", "DevExpress.XamarinAndroid.Grid.IPickerDataProviderInvoker")]
	public interface IPickerDataProvider : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Bound as a read-only property from the Java getter getItemCount, so it has no setter.
		/// </summary>
		int ItemCount {
			[Register ("getItemCount", "()I", "GetGetItemCountHandler:DevExpress.XamarinAndroid.Grid.IPickerDataProviderInvoker, DevExpress.Xamarin.Android.Grid")] get;
		}

		[Register ("getItemIndex", "(I)I", "GetGetItemIndex_IHandler:DevExpress.XamarinAndroid.Grid.IPickerDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		int GetItemIndex (int rowIndex);

		[Register ("getText", "(I)Ljava/lang/String;", "GetGetText_IHandler:DevExpress.XamarinAndroid.Grid.IPickerDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string GetText (int itemIndex);

		/// <summary>
		/// Takes a row index and an item index and returns a Java String instead of void.
		/// </summary>
		[Register ("setItemIndex", "(II)Ljava/lang/String;", "GetSetItemIndex_IIHandler:DevExpress.XamarinAndroid.Grid.IPickerDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string SetItemIndex (int rowIndex, int itemIndex);
	}
}
