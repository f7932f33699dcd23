/*
 * A XAML-compiled page built on BaseContentPage, whose constructor only loads its markup-defined
 * layout.
 */
using Galdetia.Mobile.Xamarin.ViewModels;
using Galdetia.Common;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.IssueReturn
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IssueReturnSelectPage : BaseContentPage
	{
		public IssueReturnSelectPage()
		{
			// Builds the controls declared in the XAML, so named elements exist only after this
			// call.
			InitializeComponent();
		}
	}
}
