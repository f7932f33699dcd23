/*
 * Pairs each column type constant with the DevExpress data grid column class that displays it.
 */
using Galdetia.Common.Constants;
using DevExpress.XamarinForms.DataGrid;
using System;
using System.Collections.Generic;

namespace Galdetia.Mobile.Xamarin.Utils
{
    public static class ColumnTypeMapper
    {
        /// <summary>
        /// This property is expression-bodied, so every read builds a new dictionary, and edits to
        /// a returned instance are not kept.
        /// </summary>
        public static Dictionary<ColumnType, Type> Map => new Dictionary<ColumnType, Type>
        {
            { ColumnType.Label, typeof(TextColumn) },
            { ColumnType.Number, typeof(NumberColumn) },
            { ColumnType.Date, typeof(DateColumn) },
            { ColumnType.CheckBox, typeof(CheckBoxColumn) },
            { ColumnType.Template,typeof(TemplateColumn)}
        };
    }
}
