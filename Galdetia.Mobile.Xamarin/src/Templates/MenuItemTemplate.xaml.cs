/*
 * Code-behind for a XAML element whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuItemTemplate
    {
        public MenuItemTemplate()
        {
            // Builds the element tree declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
