// Stand-in for DevExpress.XamarinForms.DataGrid.EditFormView and EditRowViewModel: a form that edits one
// row of a grid, and the values of that row as the form holds them. A value entered is checked by the
// grid's ValidateCell, whose error the form shows under the field.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public class EditFormView : View
    {
        private EditRowViewModel _viewModel;

        public DataGridView DataGridView { get; set; }

        /// <summary>
        /// The row's item.
        /// </summary>
        public object Item { get; set; }

        public EditRowViewModel ViewModel => _viewModel ??= DataGridView == null ? null : new EditRowViewModel(Item, DataGridView);

        /// <summary>
        /// Set by the platform's renderer, which commits and validates the form it shows.
        /// </summary>
        public IEditFormController EditFormController { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; } = 14;

        public FontAttributes FontAttributes { get; set; }

        public Color FontColor { get; set; } = Color.Default;

        public string ErrorFontFamily { get; set; }

        public double ErrorFontSize { get; set; } = 12;

        public FontAttributes ErrorFontAttributes { get; set; }

        public Color ErrorFontColor { get; set; } = Color.Red;

        public double ErrorTopOffset { get; set; }

        public double ErrorMinBottomOffset { get; set; }

        public Thickness Padding { get; set; }

        public Thickness ItemPadding { get; set; }
    }

    public class EditRowViewModel
    {
        private readonly DataGridView _grid;
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        /// <summary>
        /// Starts with the item's value of each of the grid's columns.
        /// </summary>
        public EditRowViewModel(object item, DataGridView grid)
        {
            Item = item;
            _grid = grid;
            Values = grid.Columns.Where(column => !string.IsNullOrEmpty(column.FieldName))
                .ToDictionary(column => column.FieldName, column => ((ICellDataProvider)grid).GetValue(column.FieldName, grid.FindRowByItem(item)));
        }

        public object Item { get; }

        public IDictionary<string, object> Values { get; }

        /// <summary>
        /// Keeps the value and answers the error ValidateCell gives it, or null.
        /// </summary>
        public string SetValue(string fieldName, object value)
        {
            Values[fieldName] = value;
            string error = _grid.Validate(Item, fieldName, value);
            if (error == null)
            {
                _errors.Remove(fieldName);
            }
            else
            {
                _errors[fieldName] = error;
            }
            return error;
        }

        public string GetError(string fieldName)
        {
            return _errors.TryGetValue(fieldName, out string error) ? error : null;
        }

        public string GetDisplayText(object value, string fieldName)
        {
            return _grid.GetDisplayText(fieldName, value);
        }
    }
}
