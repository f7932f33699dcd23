// Stand-in for the assembly attributes of DevExpress.XamarinForms.Grid: the XAML namespace URI the
// pages use for the grid, and the Android renderer's access to the grid's internals.
using System.Runtime.CompilerServices;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/xamarin/2014/forms/datagrid", "DevExpress.XamarinForms.DataGrid")]
[assembly: InternalsVisibleTo("DevExpress.XamarinForms.Grid.Android")]
