/*
 * Extends the base total summary view provider with one query keyed by column index.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register ("com/devexpress/dxgrid/providers/TotalSummaryViewProvider", "", "DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderInvoker")]
	public interface ITotalSummaryViewProvider : ITotalSummaryViewProviderBase, IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Takes a column index rather than a row index, matching GetTotalSummaryView in the base.
		/// </summary>
		[Register ("canGet", "(I)Z", "GetCanGet_IHandler:DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		bool CanGet (int columnIndex);
	}
}
