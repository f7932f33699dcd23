/*
 * Translates a Forms DataGridView's settings into the models the native Android grid consumes.
 * GetModel builds the top-level GridControlModel from column models, swipe buttons, appearances,
 * pixel sizes and view providers. It then sets the row and column definitions of the cell layout
 * inside each data row. GetGridColumnModels maps each visible column, by its Forms type, to a
 * native column model and fills in appearance, alignment and layout position, and
 * GetEditFormColumnModels pairs those models with edit-form captions. GetMaxSpan clamps spans to
 * the advanced layout's definition lists when one is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Com.Devexpress.Dxgrid.Editform;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using GridLength = DevExpress.XamarinAndroid.Grid.GridLength;
using LineBreakMode = Xamarin.Forms.LineBreakMode;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class ModelFactory {
        /// <summary>
        /// Indexes the column models and VisibleColumns with the same i. This holds because
        /// GetGridColumnModels adds exactly one model per visible column, in order.
        /// </summary>
        public static List<GridEditFormViewInfo> GetEditFormColumnModels(DataGridView formsGrid, Context context, ICellDataProvider dataProvider) {
            var models = new List<GridEditFormViewInfo>();
            GridColumnModel[] columns = GetGridColumnModels(context, formsGrid, dataProvider);
            for(int i = 0; i < formsGrid.VisibleColumns.Count; i++) {
                GridColumn column = formsGrid.VisibleColumns[i];
                // A null or empty EditFormCaption falls back to the column's ActualCaption.
                string header = !string.IsNullOrEmpty(column.EditFormCaption) ? column.EditFormCaption : column.ActualCaption;
                models.Add(new GridEditFormViewInfo(columnModel: columns[i], fieldCaption: header, isReadonly: column.ActualIsReadOnly));
            }
            return models;
        }
        /// <summary>
        /// Lengths given in device-independent units are converted to pixels with context.ToPixels,
        /// and colors are packed by ColorExtensions.ToNative.
        /// </summary>
        public static GridControlModel GetModel(DataGridView formsGrid, GridControl gridView, Context context) {
            SwipeButtonModel[] swipeButtonModels = SwipeHelper.CreateSwipeButtonModels(formsGrid, context);
            // Here the grid itself serves as the cell data provider, whereas
            // GetEditFormColumnModels receives its provider from the caller.
            GridColumnModel[] gridColumnModels = GetGridColumnModels(context, formsGrid, formsGrid);
            var result = new GridControlModel(dataProvider: new DataProvider(context, formsGrid), columns: gridColumnModels, swipeButtons: swipeButtonModels,
                headerAppearance: FormsToNativeConverter.ToNativeCellAppearanceBase(context, formsGrid, formsGrid.GetActualHeaderStyle()), totalSummaryAppearance: FormsToNativeConverter.ToNativeCellAppearanceBase(context, formsGrid, formsGrid.GetActualTotalSummaryStyle()),
                groupRowAppearance: FormsToNativeConverter.ToNativeAppearanceBase(context, formsGrid.GetActualGroupRowStyle())) {
                    // Heights are truncated to whole pixels: at density 2.75, 40 units give 110
                    // and 41 units give 112, since 112.75 is cut down. Group row and group summary
                    // providers are created only when their templates are set, while the other
                    // providers are always created.
                    BorderThickness = FormsToNativeConverter.ToRect(context, formsGrid.BorderThickness),
                    BorderColor = formsGrid.BorderColor.ToNative(),
                    IndicatorColor = formsGrid.IndicatorColor.ToNative(),
                    RowHeight = (int)context.ToPixels(formsGrid.RowHeight),
                    GroupRowHeight = (int)context.ToPixels(formsGrid.GroupRowHeight),
                    IsGridHeaderVisible = formsGrid.IsColumnHeaderVisible,
                    GridHeaderHeight = (int)context.ToPixels(formsGrid.ColumnHeaderHeight),
                    IsGridFooterVisible = formsGrid.IsTotalSummaryVisible,
                    GridFooterHeight = (int)context.ToPixels(formsGrid.TotalSummaryHeight),
                    IsLoadMoreEnabled = formsGrid.IsLoadMoreEnabled,
                    IsPullToRefreshEnabled = formsGrid.IsPullToRefreshEnabled,
                    IsCascadeUpdateEnabled = formsGrid.AllowCascadeUpdate,
                    IsCascadeTreeCreationEnabled = formsGrid.AllowCascadeTreeCreation,
                    ColumnHeaderViewProvider = new ColumnHeaderViewProvider(formsGrid),
                    TotalSummaryViewProvider = new TotalSummaryViewProvider(formsGrid),
                    DragPreviewTemplateProvider = new DragPreviewTemplateProvider(formsGrid),
                    GroupRowViewProvider = formsGrid.GroupRowTemplate != null ? new GroupRowViewProvider(formsGrid) : null,
                    GroupRowSummaryViewProvider = formsGrid.GroupSummaryTemplate != null ? new GroupRowSummaryViewProvider(formsGrid) : null,
                    GroupRowValueViewProvider = new GroupRowValueViewProvider(formsGrid),
                    AllowEndFullSwipe = formsGrid.FullSwipeMode.HasFlag(FullSwipeMode.OnEnd),
                    AllowStartFullSwipe = formsGrid.FullSwipeMode.HasFlag(FullSwipeMode.OnStart),
                    VerticalScrollBarVisibility = formsGrid.IsVerticalScrollBarVisible,
                    HorizontalScrollBarVisibility = formsGrid.IsHorizontalScrollBarVisible,
                    RowDragPreviewShadowColor = formsGrid.RowDragPreviewShadowColor.ToNative(),
                };
            // The layout pass makes columnsCount and rowsCount the extent of the cell layout, that
            // is, the largest Column plus span and Row plus span over all visible columns.
            int columnsCount = 0;
            int rowsCount = 0;
            bool hasTemplatesWithMultipleRows = false;
            for(int i = 0; i < formsGrid.VisibleColumns.Count; i++) {
                GridColumn column = formsGrid.VisibleColumns[i];
                // Records only that some column asks for more than one row.
                if(column.RowSpan > 1)
                    hasTemplatesWithMultipleRows = true;

                // Example without an advanced layout: a column at Column 2 with ColumnSpan 0
                // counts as span 1, so columnsCount reaches at least 3.
                var maxColumnSpan = GetMaxSpan(formsGrid, () => formsGrid.AdvancedColumnLayout.ColumnDefinitions, column.Column, column.ColumnSpan);
                columnsCount = global::System.Math.Max(columnsCount, column.Column + maxColumnSpan);

                // Rows are measured the same way, so Row 0 with RowSpan 2 makes rowsCount at least
                // 2.
                var maxRowSpan = GetMaxSpan(formsGrid, () => formsGrid.AdvancedColumnLayout.RowDefinitions, column.Row, column.RowSpan);
                rowsCount = global::System.Math.Max(rowsCount, column.Row + maxRowSpan);
            }
            // Simple case: there is no advanced layout, a single column of cells, and either no
            // multi-row span or only one row. Every row then gets an auto-sized length of 1, and
            // no column definitions are set.
            if(formsGrid.AdvancedColumnLayout == null && columnsCount == 1 && (!hasTemplatesWithMultipleRows || rowsCount == 1)) {
                result.SetRowDefinitions(Enumerable.Range(0, rowsCount)
                    .Select(i => new GridLength(1, 0, int.MaxValue, false, true))
                    .ToArray());
                result.SetColumnDefinitions(null);
            } else {
                result.SetRowDefinitions(GetGridRowDefinitions(context, formsGrid, rowsCount));
                result.SetColumnDefinitions(GetGridColumnDefinitions(context, formsGrid, columnsCount));
            }
            return result;
        }

        /// <summary>
        /// Spans below 1 are treated as 1. With an advanced layout, the span is cut so it ends at
        /// the last definition: index 2, span 3 and four definitions give min(4, 5) - 2 = 2.
        /// getList is a delegate, so the list is read only after AdvancedColumnLayout has been
        /// checked for null.
        /// </summary>
        static int GetMaxSpan(DataGridView grid, Func<IList> getList, int index, int span) {
            span = global::System.Math.Max(1, span);
            if(grid.AdvancedColumnLayout == null)
                return span;
            return global::System.Math.Min(getList().Count, index + span) - index;
        }
        static GridLength[] GetGridColumnDefinitions(Context context, DataGridView formsGrid, int maxColumnsCount) {
            var list = new List<GridLength>();
            // Falls back to generated definitions when there is no advanced layout or it has no
            // column definitions.
            if(formsGrid.AdvancedColumnLayout != null && formsGrid.AdvancedColumnLayout.ColumnDefinitions != null) {
                foreach(ColumnDefinition column in formsGrid.AdvancedColumnLayout.ColumnDefinitions) {
                    // Star widths keep their weight unchanged, and absolute widths are converted
                    // to pixels. Each definition gets a minimum of 0 and int.MaxValue as its
                    // maximum.
                    double width = column.Width.IsStar ? column.Width.Value : context.ToPixels(column.Width.Value);
                    list.Add(new GridLength(width, 0, int.MaxValue, column.Width.IsStar));
                }
            } else {
                for(int i = 0; i < maxColumnsCount; i++) {
                    // Generated columns are equal star weights of 1, each with a minimum of 50.
                    list.Add(new GridLength(1, 50, int.MaxValue, true, false));
                }
            }
            return list.ToArray();
        }
        static GridLength[] GetGridRowDefinitions(Context context, DataGridView formsGrid, int maxRowsCount) {
            var list = new List<GridLength>();
            if(formsGrid.AdvancedColumnLayout != null && formsGrid.AdvancedColumnLayout.RowDefinitions != null) {
                foreach(RowDefinition row in formsGrid.AdvancedColumnLayout.RowDefinitions) {
                    // Uses the same conversion as for columns, and an Auto height is passed
                    // through as auto sizing.
                    double height = row.Height.IsStar ? row.Height.Value : context.ToPixels(row.Height.Value);
                    list.Add(new GridLength(height, 0, int.MaxValue, row.Height.IsStar, row.Height.IsAuto));
                }
            } else {
                for(int i = 0; i < maxRowsCount; i++) {
                    // Generated rows are auto-sized, matching the simple case in GetModel.
                    list.Add(new GridLength(1, 0, int.MaxValue, false, true));
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Builds one model per visible column, in VisibleColumns order. The first matching type
        /// check wins, so the order of the checks matters if column types derive from one another.
        /// Any unmatched column type becomes a text column using TextColumn's default line break
        /// mode.
        /// </summary>
        static GridColumnModel[] GetGridColumnModels(Context context, DataGridView formsGrid, ICellDataProvider dataProvider) {
            var list = new List<GridColumnModel>();
            foreach(GridColumn formsColumn in formsGrid.VisibleColumns) {
                GridLength nativeWidth = formsColumn.ToGridLength(context);
                GridColumnModel model;
                TemplateColumn templateColumn = formsColumn as TemplateColumn;
                if(templateColumn != null) {
                    ViewEditViewProvider provider = null;
                    // A selector gets a TemplateSelectorViewProvider, which is given the whole
                    // column and a TextCellViewProvider. A plain template goes to ViewProvider
                    // with just the field name.
                    if(templateColumn.DisplayTemplate is DataTemplateSelector) {
                        var providerBase = new TextCellViewProvider();
                        provider = new TemplateSelectorViewProvider(context,
                                                                                formsGrid,
                                                                                dataProvider,
                                                                                formsColumn,
                                                                                templateColumn.DisplayTemplate,
                                                                                templateColumn.EditTemplate,
                                                                                providerBase
                                                                            );
                    } else {
                        provider = new ViewProvider(context,
                                                                formsGrid,
                                                                dataProvider,
                                                                formsColumn.FieldName,
                                                                templateColumn.DisplayTemplate,
                                                                templateColumn.EditTemplate
                                                            );
                    }
                    model = new TemplateColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        columnSortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle(),
                        viewProvider: templateColumn.DisplayTemplate != null ? provider : null,
                        editViewProvider: provider
                    );
                } else if(formsColumn is CheckBoxColumn) {
                    model = new SwitchColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle()
                    );
                } else if(formsColumn is ImageColumn) {
                    model = new ImageColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle()
                    );
                } else if(formsColumn is NumberColumn numberColumn) {
                    model = new NumberColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle(),
                        lineBreakMode: numberColumn.LineBreakMode.ToNativeLineBreakMode()
                    );
                } else if(formsColumn is DateColumn dateColumn) {
                    model = new DateColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle(),
                        lineBreakMode: dateColumn.LineBreakMode.ToNativeLineBreakMode()
                    );
                } else if(formsColumn is PickerColumn pickerColumn) {
                    model = new PickerColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle(),
                        pickerDataProvider: new PickerDataProvider(context, pickerColumn, dataProvider),
                        lineBreakMode: pickerColumn.LineBreakMode.ToNativeLineBreakMode()
                    );
                } else if(formsColumn is TextColumn textColumn) {
                    model = new TextColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle(),
                        lineBreakMode: textColumn.LineBreakMode.ToNativeLineBreakMode()
                    );
                } else {
                    // The default is read from TextColumn's bindable property, so unmatched
                    // columns get the same line break mode as a TextColumn that leaves it unset.
                    LineBreakMode defaultValue = (LineBreakMode)TextColumn.LineBreakModeProperty.DefaultValue;
                    model = new TextColumnModel(formsColumn.FieldName, formsColumn.ActualCaption,
                        gridColumnWidth: nativeWidth,
                        sortOrder: formsColumn.SortOrder.ToColumnSortOrder(),
                        fixedStyle: formsColumn.FixedStyle.ToFixedStyle(),
                        lineBreakMode: defaultValue.ToNativeLineBreakMode()
                    );
                }
                // list.Count equals the current column's position among the visible columns, so
                // the cell style is looked up by visible index.
                model.CellAppearance = FormsToNativeConverter.ToNativeCellAppearance(context, formsGrid, formsGrid.GetActualCellStyle(list.Count));
                model.HeaderCaptionLineBreakMode = formsColumn.HeaderCaptionLineBreakMode.ToNativeLineBreakMode();
                model.HorizontalContentAlignment = formsColumn.HorizontalContentAlignment.ToContentAlignment();
                model.VerticalContentAlignment = formsColumn.VerticalContentAlignment.ToContentAlignment();
                model.RowIndex = formsColumn.Row;
                // Column is clamped to 0 or more, while Row is passed through unchanged.
                model.ColumnIndex = global::System.Math.Max(0, formsColumn.Column);
                // Spans use the same clamping as the layout pass in GetModel, so cell positions
                // agree with the generated row and column definitions.
                model.RowSpan = GetMaxSpan(formsGrid, () => formsGrid.AdvancedColumnLayout.RowDefinitions, formsColumn.Row, formsColumn.RowSpan);
                model.ColumnSpan = GetMaxSpan(formsGrid, () => formsGrid.AdvancedColumnLayout.ColumnDefinitions, formsColumn.Column, formsColumn.ColumnSpan);
                list.Add(model);
            }
            return list.ToArray();
        }
    }
}
