// Stand-in for DevExpress.XamarinForms.DataGrid.SwipeItem: a button shown when a grid row is
// swiped, with a caption, an image or a template of its own; tapping it raises Tap with the row's item
// and runs its Command with the item.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public class SwipeItem : BindableObject
    {
        public static readonly BindableProperty CaptionProperty =
            BindableProperty.Create(nameof(Caption), typeof(string), typeof(SwipeItem));

        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(SwipeItem), Color.Default);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SwipeItem));

        public event EventHandler<DataGridGestureEventArgs> Tap;

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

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

        public ImageSource Image { get; set; }

        /// <summary>
        /// Unset, the item shows its caption and image.
        /// </summary>
        public DataTemplate Template { get; set; }

        public SwipeButtonLocation Location { get; internal set; } = SwipeButtonLocation.Start;

        /// <summary>
        /// Run with the row's index when the item is tapped on a swiped row; set by the grid the item is in.
        /// </summary>
        public Action<int> Handler { get; internal set; }

        internal void RaiseTap(object item)
        {
            Tap?.Invoke(this, new DataGridGestureEventArgs(item));
            if (Command != null && Command.CanExecute(item))
            {
                Command.Execute(item);
            }
        }
    }
}
