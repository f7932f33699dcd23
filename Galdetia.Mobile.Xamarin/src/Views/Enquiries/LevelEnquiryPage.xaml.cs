/*
 * Code-behind for a XAML-compiled page derived from BaseContentPage; its constructor only loads
 * the page's markup.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Enquiries
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LevelEnquiryPage : BaseContentPage
	{
		public LevelEnquiryPage()
		{
			InitializeComponent();
		}
	}
}
