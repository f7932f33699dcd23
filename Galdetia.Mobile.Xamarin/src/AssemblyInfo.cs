using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: AssemblyTitle(Galdetia.Common.AssemblyHelper.AssemblyTitle)]
[assembly: AssemblyDescription(Galdetia.Common.AssemblyHelper.AssemblyDescription)]
[assembly: AssemblyConfiguration(Galdetia.Common.AssemblyHelper.AssemblyConfiguration)]
[assembly: AssemblyCompany(Galdetia.Common.AssemblyHelper.AssemblyCompany)]
[assembly: AssemblyProduct(Galdetia.Common.AssemblyHelper.AssemblyProduct)]
[assembly: AssemblyCopyright(Galdetia.Common.AssemblyHelper.AssemblyCopyright)]
[assembly: AssemblyTrademark(Galdetia.Common.AssemblyHelper.AssemblyTrademark)]
[assembly: AssemblyCulture(Galdetia.Common.AssemblyHelper.AssemblyCulture)]
[assembly: AssemblyFileVersion(Galdetia.Common.AssemblyHelper.AssemblyVersion)]
[assembly: AssemblyInformationalVersion(Galdetia.Common.AssemblyHelper.AssemblyFileVersion)]

[assembly: XmlnsDefinition("Pages", "Galdetia.Mobile.Xamarin.Views.Base")]
[assembly: XmlnsDefinition("behaviors", "Galdetia.Mobile.Xamarin.Behaviors")]
