/*
 * Bindable menu entry whose properties each store a value and then raise a property-changed
 * notification for that property, so bound UI picks up every change. It carries a MenuItemType,
 * the label text, a Type value and a separator flag. No setter compares old and new values, so
 * assigning the same value again still notifies. The backing fields start at their defaults (null,
 * the enum's zero value and false) until set.
 */
using System;
using Galdetia.Common.Constants;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Models
{
    public class AppRootMenuItem : BindableObject
    {
        public MenuItemType MenuItemType
        {
            get => this._menuItemType;
            set
            {
                this._menuItemType = value;
                this.OnPropertyChanged(nameof(this.MenuItemType));
            }
        }

        public string MenuText
        {
            get => this._menuText;
            set
            {
                this._menuText = value;
                this.OnPropertyChanged(nameof(this.MenuText));
            }
        }

        public Type ViewModelToLoad
        {
            get => this._viewModelToLoad;
            set
            {
                this._viewModelToLoad = value;
                this.OnPropertyChanged(nameof(this.ViewModelToLoad));
            }
        }

        public bool HasSeparator
        {
            get => this._hasSeparator;
            set
            {
                this._hasSeparator = value;
                this.OnPropertyChanged(nameof(this.HasSeparator));
            }
        }

        private string _menuText;
        private MenuItemType _menuItemType;
        private Type _viewModelToLoad;
        private bool _hasSeparator;
    }
}
