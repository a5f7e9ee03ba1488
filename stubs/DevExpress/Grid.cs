// Stand-in for DevExpress (no registry serves it): XtraGrid's GridControl and GridView, drawn by a
// DataGridView bound to the grid's data source, with the embedded navigator's Remove button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();

        public event NavigatorButtonClickEventHandler ButtonClick;

        internal bool OnButtonClick(NavigatorButton button)
        {
            var args = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new SelectableGrid();
        private object _dataSource;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AutoGenerateColumns = false;
            Controls.Add(Grid);
        }

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                Grid.DataSource = value;
            }
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public BaseView MainView { get; set; }
        public object MenuManager { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginInit()
        {
        }

        /// <summary>The columns are made once, when the bound list's item type is known.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Grid.Columns.Count == 0)
            {
                (MainView as GridView)?.Attach(Grid);
            }
        }

        public void EndInit()
        {
            if (UseEmbeddedNavigator)
            {
                // The navigator is built once, from plain buttons titled with the button type;
                // images, and Visible or Enabled changes after EndInit, are not reflected, unlike
                // DevExpress's drawn navigator.
                var navigator = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
                var toolTip = new System.Windows.Forms.ToolTip();
                foreach (var button in EmbeddedNavigator.Buttons.All.Where(b => b.Visible))
                {
                    var control = new Button { Text = button.ButtonType.ToString(), Enabled = button.Enabled, AutoSize = true, Name = "navigator" + button.ButtonType };
                    toolTip.SetToolTip(control, button.Hint);
                    control.Click += (s, e) => OnNavigatorClick(button);
                    navigator.Controls.Add(control);
                }

                Controls.Add(navigator);
            }
        }

        /// <summary>Unless a handler marks the click handled, Remove deletes the selected rows.</summary>
        private void OnNavigatorClick(NavigatorButton button)
        {
            // Only Remove has a default action; First, Next, Append and the others do nothing
            // unless a handler acts, while DevExpress moves the focus or edits the data.
            if (!EmbeddedNavigator.OnButtonClick(button) && button.ButtonType == NavigatorButtonType.Remove)
            {
                (MainView as GridView)?.DeleteSelectedRows();
            }
        }

        /// <summary>A click in the selection column toggles that row's selection and keeps the others.</summary>
        private class SelectableGrid : DataGridView
        {
            protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Name == GridView.SelectColumnName)
                {
                    Rows[e.RowIndex].Selected = !Rows[e.RowIndex].Selected;
                    InvalidateRow(e.RowIndex);
                    return;
                }

                base.OnCellMouseDown(e);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRowCell { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = GridControlConsts.InvalidRowHandle;
    }

    internal static class GridControlConsts
    {
        public const int InvalidRowHandle = -2147483648;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class OptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
    }

    /// <summary>
    /// Only the moving, resizing and sorting flags are applied; filtering, grouping and quick
    /// hiding are not offered here, so their flags do nothing.
    /// </summary>
    public class OptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class OptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class OptionsView
    {
        /// <summary>
        /// No group panel is drawn whatever this is set to, unlike DevExpress, where it is shown by
        /// default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>Row handles are the rows' indexes in the bound list.</summary>
    public class GridView : BaseView
    {
        internal const string SelectColumnName = "__select";
        private static readonly ConditionalWeakTable<byte[], Image> _thumbnails = new ConditionalWeakTable<byte[], Image>();
        private DataGridView _grid;

        public event EventHandler Click;

        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridColumn AutoFillColumn { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridControl GridControl { get; set; }
        public string Name { get; set; } = "";
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public OptionsCustomization OptionsCustomization { get; } = new OptionsCustomization();
        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
        public OptionsView OptionsView { get; } = new OptionsView();
        /// <summary>
        /// Sort info is kept but not applied, so rows stay in list order until the user clicks a
        /// header; DevExpress sorts the view by it.
        /// </summary>
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();

        public int FocusedRowHandle
        {
            get => _grid?.CurrentRow?.Index ?? GridControlConsts.InvalidRowHandle;
            set
            {
                if (IsValidRowHandle(value))
                {
                    var column = _grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Name != SelectColumnName);
                    _grid.CurrentCell = _grid.Rows[value].Cells[column.Index];
                    _grid.ClearSelection();
                    _grid.Rows[value].Selected = true;
                }
            }
        }

        /// <summary>Shows this view's visible columns, in VisibleIndex order, in the grid.</summary>
        internal void Attach(DataGridView grid)
        {
            _grid = grid;
            grid.AutoGenerateColumns = false;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.AllowUserToAddRows = OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            // Rows are always selected whole, so CellSelect still selects rows, unlike DevExpress,
            // which selects cells in that mode.
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.Columns.Clear();
            if (OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
            {
                // This column's header has no check box, so there is no select-all as in
                // DevExpress's check box selector column.
                grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = SelectColumnName, HeaderText = "", Width = 30, ReadOnly = true });
            }

            // Only Visible decides here; a visible column with VisibleIndex -1 is still shown, and
            // first, while in DevExpress that index hides the column.
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                var isImage = GetPropertyType(grid, column.FieldName) == typeof(byte[]);
                DataGridViewColumn gridColumn = isImage ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom } : new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Name;
                gridColumn.DataPropertyName = column.FieldName;
                gridColumn.HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
                gridColumn.Width = column.Width;
                // MaxWidth is not applied, while DevExpress caps the column width with it.
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                gridColumn.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                gridColumn.AutoSizeMode = column == AutoFillColumn ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);
            }

            grid.CellFormatting += OnCellFormatting;
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.Click += (s, e) => Click?.Invoke(this, e);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (_grid.Columns[e.ColumnIndex].Name == SelectColumnName)
            {
                e.Value = _grid.Rows[e.RowIndex].Selected;
            }
            else if (e.Value is byte[] bytes)
            {
                e.Value = bytes.Length == 0 ? null : _thumbnails.GetValue(bytes, b => Image.FromStream(new MemoryStream(b)));
                e.FormattingApplied = true;
            }
        }

        private static Type GetPropertyType(DataGridView grid, string fieldName)
        {
            return ListBindingHelper.GetListItemProperties(grid.DataSource).Find(fieldName, false)?.PropertyType;
        }

        private IList List => _grid?.DataSource as IList ?? (IList)ListBindingHelper.GetList(_grid?.DataSource);

        public bool IsValidRowHandle(int rowHandle)
        {
            return _grid != null && rowHandle >= 0 && rowHandle < _grid.Rows.Count;
        }

        /// <summary>The point is in the grid control's client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            // Only data cells are reported; headers, the selection column and empty space give
            // InRowCell false, whereas DevExpress's hit info also describes those areas.
            var result = new GridHitInfo();
            var hit = _grid.HitTest(point.X - _grid.Left, point.Y - _grid.Top);
            if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0 && _grid.Columns[hit.ColumnIndex].Tag is GridColumn column)
            {
                result.InRowCell = true;
                result.Column = column;
                result.RowHandle = hit.RowIndex;
            }

            return result;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (!IsValidRowHandle(rowHandle))
            {
                return null;
            }

            var row = List[rowHandle];
            return TypeDescriptor.GetProperties(row).Find(column.FieldName, false)?.GetValue(row);
        }

        /// <summary>Removes the selected rows from the bound list.</summary>
        public void DeleteSelectedRows()
        {
            var list = List;
            var rows = _grid.SelectedRows.Cast<DataGridViewRow>().Select(r => list[r.Index]).ToList();
            foreach (var row in rows)
            {
                list.Remove(row);
            }
        }

        /// <summary>Finds the first row whose field equals the value; the callback is not needed for an in-memory list.</summary>
        public int LocateByValue(string fieldName, object value, Action<object> callback)
        {
            var list = List;
            for (var i = 0; list != null && i < list.Count; i++)
            {
                if (Equals(TypeDescriptor.GetProperties(list[i]).Find(fieldName, false)?.GetValue(list[i]), value))
                {
                    return i;
                }
            }

            return GridControlConsts.InvalidRowHandle;
        }
    }
}
