/*
 * Page code-behind whose constructor only builds the layout declared in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Enquiries
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EnquiryMenuPage : Views.Base.BaseContentPage
	{
		public EnquiryMenuPage()
		{
			InitializeComponent ();
		}
	}
}
