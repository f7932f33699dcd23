// The renderers of the grid's Forms views, registered as the Android platform finds them (Forms.Init
// registers each ExportRenderer of the app's assemblies).
using DevExpress.XamarinForms.DataGrid;
using DevExpress.XamarinForms.DataGrid.Android;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(DataGridView), typeof(GridControlRenderer))]
[assembly: ExportRenderer(typeof(EditFormView), typeof(EditFormRenderer))]
