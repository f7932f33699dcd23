using System;
using DevExpress.XamarinForms.DataGrid;
using Galdetia.Mobile.Xamarin.Utils;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.CustomControls
{
    /// <summary>
    /// A grid whose columns are made from its view model's ColumnDefinitions.
    /// </summary>
    public class DraradorGridView : DataGridView
    {
        /// <summary>
        /// Bound to the view model's ColumnDefinitions, so the columns are made again each time it
        /// announces them (a new list each read).
        /// </summary>
        public static readonly BindableProperty ColumnDefinitionsProperty =
            BindableProperty.Create(nameof(ColumnDefinitions), typeof(object), typeof(DraradorGridView),
                propertyChanged: (bindable, oldValue, newValue) => ((DraradorGridView)bindable).SetupGridColumns());

        public object ColumnDefinitions
        {
            get => GetValue(ColumnDefinitionsProperty);
            set => SetValue(ColumnDefinitionsProperty, value);
        }

        /// <summary>
        /// Replaces the columns: one per definition, of the type ColumnTypeMapper gives (a text
        /// column when it gives none), with the definition's width as its share of the grid.
        /// </summary>
        public void SetupGridColumns()
        {
            Columns.Clear();

            if (!(BindingContext is ViewModelBase viewModel))
            {
                return;
            }

            foreach (var definition in viewModel.ColumnDefinitions)
            {
                var columnType = ColumnTypeMapper.Map.TryGetValue(definition.ColumnType, out var mappedType) ? mappedType : typeof(TextColumn);
                var column = (GridColumn)Activator.CreateInstance(columnType);

                column.FieldName = definition.FieldName;
                column.Caption = definition.Caption;
                column.IsVisible = definition.IsVisible;
                column.IsReadOnly = definition.IsReadOnly;
                column.Width = new GridLength(definition.Width, GridUnitType.Star);
                column.DisplayFormat = definition.DataFormat;

                Columns.Add(column);
            }
        }
    }
}
