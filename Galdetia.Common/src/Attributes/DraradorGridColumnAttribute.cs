using System;
using Galdetia.Common.Constants;

namespace Galdetia.Common.Attributes
{
    /// <summary>
    /// Describes the grid column a property is shown in: its caption, the field it binds to, the
    /// kind of column, whether it is shown and read-only, its relative width and a display format.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DraradorGridColumnAttribute : Attribute
    {
        public DraradorGridColumnAttribute(string caption, string fieldName, ColumnType columnType = ColumnType.Text, bool isVisible = true, bool isReadOnly = true, double width = 1, string dataFormat = null)
        {
            Caption = caption;
            FieldName = fieldName;
            ColumnType = columnType;
            IsVisible = isVisible;
            IsReadOnly = isReadOnly;
            Width = width;
            DataFormat = dataFormat;
        }

        public string Caption { get; }
        public string FieldName { get; }
        public ColumnType ColumnType { get; }
        public bool IsVisible { get; }
        public bool IsReadOnly { get; }
        public double Width { get; }
        public string DataFormat { get; }
    }
}
