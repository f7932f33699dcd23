/*
 * Extends the base group row view provider with a single query that takes a row index and returns
 * a boolean.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/GroupRowViewProvider", "", "DevExpress.XamarinAndroid.Grid.IGroupRowViewProviderInvoker")]
	public interface IGroupRowViewProvider : IGroupRowViewProviderBase, IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Only this derived interface declares it; the base does not.
		/// </summary>
		[Register ("canUpdate", "(I)Z", "GetCanUpdate_IHandler:DevExpress.XamarinAndroid.Grid.IGroupRowViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CanUpdate (int rowIndex);
	}
}
