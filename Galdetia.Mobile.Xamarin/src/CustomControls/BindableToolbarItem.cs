using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.CustomControls
{
    /// <summary>
    /// A toolbar item with a bindable IsVisible: hidden, it leaves its page's toolbar; shown, it
    /// goes back at its place. The change is posted to the main thread, as it may come while the
    /// page walks its toolbar items (a new binding context).
    /// </summary>
    public class BindableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(BindableToolbarItem), true,
                propertyChanged: (bindable, oldValue, newValue) => Device.BeginInvokeOnMainThread(((BindableToolbarItem)bindable).RefreshVisibility));

        private Page _page;
        private int _index;

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (Parent is Page page)
            {
                _page = page;
                _index = page.ToolbarItems.IndexOf(this);
            }

            Device.BeginInvokeOnMainThread(RefreshVisibility);
        }

        private void RefreshVisibility()
        {
            if (_page == null)
            {
                return;
            }

            var items = _page.ToolbarItems;

            if (IsVisible && !items.Contains(this))
            {
                items.Insert(System.Math.Min(_index, items.Count), this);
            }
            else if (!IsVisible && items.Contains(this))
            {
                _index = items.IndexOf(this);
                items.Remove(this);
            }
        }
    }
}
