// Stand-in for the event arguments and cell data of DevExpress.XamarinForms.DataGrid: what the
// grid hands to the pages' and view models' handlers for taps, validation, display text and cell
// style, and the binding context of a template column's cell.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public class DataGridGestureEventArgs : EventArgs
    {
        public DataGridGestureEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public class DataGridValidationEventArgs : EventArgs
    {
        public DataGridValidationEventArgs(object item, string fieldName, object newValue)
        {
            Item = item;
            FieldName = fieldName;
            NewValue = newValue;
        }

        public object Item { get; }

        public string FieldName { get; }

        public object NewValue { get; }

        /// <summary>
        /// Set by a handler to refuse the value; the grid then raises ValidationError with it.
        /// </summary>
        public string ErrorContent { get; set; }
    }

    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(string errorContent)
        {
            ErrorContent = errorContent;
        }

        public string ErrorContent { get; }
    }

    public class EditFormValidationEventArgs : EventArgs
    {
        public EditFormValidationEventArgs(IReadOnlyDictionary<string, object> values)
        {
            Values = values;
        }

        public IReadOnlyDictionary<string, object> Values { get; }

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>();
    }

    public class CellIndex
    {
        public CellIndex(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; }
    }

    public class CustomizeCellDisplayTextEventArgs : EventArgs
    {
        public CustomizeCellDisplayTextEventArgs(string fieldName, object value, string displayText)
        {
            Index = new CellIndex(fieldName);
            Value = value;
            DisplayText = displayText;
        }

        public CellIndex Index { get; }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public class CustomCellStyleEventArgs : EventArgs
    {
        public CustomCellStyleEventArgs(object item, string fieldName)
        {
            Item = item;
            FieldName = fieldName;
        }

        public object Item { get; }

        public string FieldName { get; }

        public Color BackgroundColor { get; set; } = Color.Default;

        public Color FontColor { get; set; } = Color.Default;

        public FontAttributes FontAttributes { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        public TextDecorations TextDecorations { get; set; }
    }

    /// <summary>
    /// The binding context of a template column's cell: the row's item and the cell's value.
    /// </summary>
    public class CellData
    {
        private object _value;

        public CellData(object item, object value)
        {
            Item = item;
            _value = value;
        }

        public object Item { get; private set; }

        /// <summary>
        /// Set by an edit template: the cell's value then counts as changed.
        /// </summary>
        public object Value
        {
            get => _value;
            set
            {
                _value = value;
                IsValueChanged = true;
            }
        }

        public bool IsValueChanged { get; private set; }

        /// <summary>
        /// Whether the cell's row is the grid's selected row.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Shows another row's cell (a recycled cell): its item and value, unchanged.
        /// </summary>
        internal CellData Update(object item, object value)
        {
            Item = item;
            _value = value;
            IsValueChanged = false;
            return this;
        }
    }
}
