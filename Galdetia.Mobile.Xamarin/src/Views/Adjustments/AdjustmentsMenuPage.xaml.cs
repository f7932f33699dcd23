/*
 * Code-behind for a compiled-XAML page derived from BaseContentPage, whose constructor loads its
 * markup.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdjustmentsMenuPage : BaseContentPage
    {
        public AdjustmentsMenuPage()
        {
            // Builds the controls declared in the XAML, so they exist before anything uses them.
            InitializeComponent();
        }
    }
}
