/*
 * Runs a swipe item's handler with the tapped row index; an item without a handler does nothing.
 */
using System;
using DevExpress.XamarinAndroid.Grid;
namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class SwipeButtonAction : Java.Lang.Object, ISwipeButtonAction {
		SwipeItem swipeItem;
		public SwipeButtonAction(SwipeItem swipeItem) {
			this.swipeItem = swipeItem;
		}
		public void OnTap(int rowIndex) {
			swipeItem.Handler?.Invoke(rowIndex);
		}
	}
}
