// Stand-in for DevExpress.XamarinForms.DataGrid.SwipeItem: a button shown when a grid row is
// swiped; tapping it raises Tap with the row's item.
using System;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public class SwipeItem : BindableObject
    {
        public static readonly BindableProperty CaptionProperty =
            BindableProperty.Create(nameof(Caption), typeof(string), typeof(SwipeItem));

        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(SwipeItem), Color.Default);

        public event EventHandler<DataGridGestureEventArgs> Tap;

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        internal void RaiseTap(object item)
        {
            Tap?.Invoke(this, new DataGridGestureEventArgs(item));
        }
    }
}
