/*
 * Turns the grid's Forms SwipeItems into native SwipeButtonModel objects, one per item and in the
 * same order, converting location, image, style and action along the way.
 */
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;

namespace DevExpress.XamarinForms.DataGrid.Android.Internal {
    static class SwipeHelper {
        public static SwipeButtonModel[] CreateSwipeButtonModels(DataGridView formsGrid, global::Android.Content.Context context) {
            var formsItems = formsGrid.SwipeItems;
            var result = new SwipeButtonModel[formsGrid.SwipeItems.Count];
            for(var i = 0; i < formsItems.Count; i++) {
                var formsItem = formsItems[i];
                // A template view provider is created only for items that have a Template; items
                // without one pass null.
                var viewProvider = formsItem.Template != null ? new SwipeItemViewProvider(formsGrid, formsItem) : null;
                // The image is loaded synchronously through ImageSourceHelper and may be null; the
                // appearance comes from the grid's actual style for this item, converted into a
                // native swipe appearance.
                result[i] = new SwipeButtonModel(ToSwipeButtonModelLocation(formsItem.Location),
                    formsItem.Caption,
                    ImageSourceHelper.GetDrawableFromImageSource(formsItem.Image, context),
                    new SwipeButtonAction(formsItem),
                    FormsToNativeConverter.ToNativeSwipeAppearance(context, formsGrid.GetActualSwipeItemStyle(formsItem)),
                    viewProvider);
            }
            return result;
        }
        static SwipeButtonModel.Location ToSwipeButtonModelLocation(SwipeButtonLocation location) {
            // Start maps to Start; every other location maps to End.
            if(location == SwipeButtonLocation.Start)
                return SwipeButtonModel.Location.Start;
            else
                return SwipeButtonModel.Location.End;
        }
    }
}
