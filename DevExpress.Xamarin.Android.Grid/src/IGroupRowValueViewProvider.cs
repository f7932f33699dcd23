/*
 * Extends the base group row value view provider with one query that takes a row index and returns
 * a boolean.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/GroupRowValueViewProvider", "", "DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProviderInvoker")]
	public interface IGroupRowValueViewProvider : IGroupRowValueViewProviderBase, IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Declared here and not in the base, so only implementers of this derived interface must
		/// provide it.
		/// </summary>
		[Register ("canUpdate", "(I)Z", "GetCanUpdate_IHandler:DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CanUpdate (int rowIndex);
	}
}
