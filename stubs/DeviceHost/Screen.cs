// Part of the device stand-in: what the screen shows of one page (or popup), as lines of text, and the
// things on it a user can act on, numbered as listed. Read on the app's main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XamarinForms.DataGrid;
using SignaturePad.Forms;
using Xamarin.Forms;

namespace DeviceHost
{
    internal sealed class Screen
    {
        private readonly List<string> _lines = new List<string>();

        public Screen(Page page, IEnumerable<(string Text, Action Tap)> extraToolbar)
        {
            if (!string.IsNullOrEmpty(page.Title))
            {
                _lines.Add("=== " + page.Title + " ===");
            }

            var toolbar = extraToolbar.ToList();
            toolbar.AddRange(page.ToolbarItems.Select(item => (item.Text, (Action)(() => ((IMenuItemController)item).Activate()))));
            if (toolbar.Count > 0)
            {
                _lines.Add("toolbar: " + string.Join(" ", toolbar.Select(item => "[" + item.Text + "]")));
                Tappables.AddRange(toolbar.Select(item => (item.Text, true, item.Tap)));
            }

            Walk(page);
        }

        public IReadOnlyList<string> Lines => _lines;

        public List<InputView> Entries { get; } = new List<InputView>();

        public List<CheckBox> Checks { get; } = new List<CheckBox>();

        public List<Picker> Pickers { get; } = new List<Picker>();

        public List<DatePicker> DatePickers { get; } = new List<DatePicker>();

        /// <summary>
        /// Rows of grids and lists; a grid row also has its grid, for its swipe items.
        /// </summary>
        public List<(Action Tap, DataGridView Grid, int Index)> Rows { get; } = new List<(Action, DataGridView, int)>();

        public List<(string Text, bool Enabled, Action Tap)> Tappables { get; } = new List<(string, bool, Action)>();

        public List<SignaturePadView> Pads { get; } = new List<SignaturePadView>();

        private void Walk(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }

            switch (element)
            {
                case Label label:
                    AddLabel(label);
                    return;
                case Button button:
                    Tappables.Add((button.Text, button.IsEnabled, button.SendClicked));
                    _lines.Add("(" + button.Text + (button.IsEnabled ? ")" : ", disabled)"));
                    return;
                case Entry entry:
                    AddEntry(entry, entry.IsPassword);
                    return;
                case Editor editor:
                    AddEntry(editor, false);
                    return;
                case CheckBox checkBox:
                    Checks.Add(checkBox);
                    _lines.Add("<" + Checks.Count + "> " + (checkBox.IsChecked ? "[x]" : "[ ]"));
                    return;
                case Picker picker:
                    Pickers.Add(picker);
                    _lines.Add("picker " + Pickers.Count + " (" + picker.Title + "): " + (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "-")
                        + "  [" + string.Join(" | ", picker.Items) + "]");
                    return;
                case DatePicker datePicker:
                    DatePickers.Add(datePicker);
                    _lines.Add("date " + DatePickers.Count + ": " + datePicker.Date.ToString("yyyy-MM-dd"));
                    return;
                case DataGridView grid:
                    AddGrid(grid);
                    return;
                case ListView list:
                    AddList(list);
                    return;
                case SignaturePadView pad:
                    AddPad(pad);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        _lines.Add("(busy)");
                    }
                    return;
                case Image image:
                    if (image.Source is FileImageSource file)
                    {
                        AddTappable(image, file.File, _lines.Add);
                    }
                    return;
            }

            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                Walk(child);
            }
        }

        private void AddLabel(Label label)
        {
            if (label.FormattedText == null)
            {
                AddTappable(label, label.Text, _lines.Add);
                return;
            }

            string line = string.Empty;
            foreach (Span span in label.FormattedText.Spans)
            {
                AddTappable(span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList(), label, span.Text, text => line += text);
            }
            _lines.Add(line);
        }

        private void AddTappable(View view, string text, Action<string> show)
        {
            AddTappable(view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList(), view, text, show);
        }

        /// <summary>
        /// Text with tap gestures is shown in braces; a tap makes the gesture its recognizer waits for
        /// (two taps where it asks for two).
        /// </summary>
        private void AddTappable(List<TapGestureRecognizer> taps, View sender, string text, Action<string> show)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            if (taps.Count == 0)
            {
                show(text);
                return;
            }
            Tappables.Add((text, sender.IsEnabled, () => taps.ForEach(tap => tap.SendTapped(sender))));
            show("{" + text + "}");
        }

        private void AddEntry(InputView entry, bool isPassword)
        {
            Entries.Add(entry);
            string placeholder = entry.Placeholder;
            if (entry.InputTransparent && entry.Parent is View parent && parent.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                // A field that lets taps through to its layout: tapping it by its placeholder taps the layout.
                AddTappable(parent, placeholder, shown => placeholder = shown);
            }
            string text = string.IsNullOrEmpty(entry.Text) ? "_" : isPassword ? new string('*', entry.Text.Length) : entry.Text;
            _lines.Add("[" + Entries.Count + "] " + placeholder + ": " + text + (entry.IsEnabled ? string.Empty : " (disabled)"));
        }

        private void AddGrid(DataGridView grid)
        {
            var columns = grid.Columns.Where(column => column.IsVisible).ToList();
            _lines.Add("grid: " + string.Join(" | ", columns.Select(column => column.Caption ?? column.FieldName)));
            int rowCount = grid.RowCount;
            for (int index = 0; index < rowCount; index++)
            {
                int row = index;
                Rows.Add((() => grid.TapRow(row), grid, row));
                _lines.Add("  row " + Rows.Count + ": " + string.Join(" | ", columns.Select(column => grid.GetCellDisplayText(row, column))));
            }
            if (grid.StartSwipeItems.Count > 0)
            {
                _lines.Add("  swipe: " + string.Join(" | ", grid.StartSwipeItems.Select(item => item.Caption)));
            }
        }

        /// <summary>
        /// A signature pad shows its strokes' count; once drawn on, it offers its clear action.
        /// </summary>
        private void AddPad(SignaturePadView pad)
        {
            Pads.Add(pad);
            if (pad.IsBlank)
            {
                _lines.Add("pad: blank");
                return;
            }
            Tappables.Add(("Clear pad", pad.IsEnabled, pad.Clear));
            _lines.Add("pad: " + pad.Strokes.Count + (pad.Strokes.Count == 1 ? " stroke" : " strokes") + " {Clear pad}");
        }

        private void AddList(ListView list)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int index = 0; index < cells.Count; index++)
            {
                int row = index;
                Rows.Add((() => list.NotifyRowTapped(row, null), null, row));
                var texts = new List<string>();
                CollectTexts(((ViewCell)cells[index]).View, texts);
                _lines.Add("  row " + Rows.Count + ": " + string.Join(" ", texts));
            }
        }

        private static void CollectTexts(Element element, List<string> texts)
        {
            if (element is Label label && !string.IsNullOrEmpty(label.Text) && label.IsVisible)
            {
                texts.Add(label.Text);
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                CollectTexts(child, texts);
            }
        }
    }
}
