// Stand-in for DevExpress (no registry serves it): SearchLookUpEdit, a read-only box whose drop-down
// lists the rows of its data source, and ODataInstantFeedbackSource, which lists a query's rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data.ODataLinq
{
    public class GetSourceEventArgs : EventArgs
    {
        public IQueryable Query { get; set; }
    }

    public class ODataInstantFeedbackSource : Component
    {
        public event EventHandler<GetSourceEventArgs> GetSource;

        /// <summary>A filter of the form "[Field] = Value"; the value is True, False, a number or 'text'.</summary>
        public string FixedFilterString { get; set; } = "";
        public string[] KeyExpressions { get; set; } = new string[0];

        /// <summary>Asks for the query, applies the fixed filter to it and lists its rows.</summary>
        internal IList GetRows()
        {
            var args = new GetSourceEventArgs();
            GetSource?.Invoke(this, args);
            var query = args.Query;
            if (query == null)
            {
                return new object[0];
            }

            // Only a filter of the single "[Field] = Value" form is applied here, and any other
            // FixedFilterString is ignored without error, whereas DevExpress parses full criteria
            // syntax.
            var match = Regex.Match(FixedFilterString ?? "", @"^\s*\[(\w+)\]\s*=\s*(.+?)\s*$");
            if (match.Success)
            {
                var parameter = Expression.Parameter(query.ElementType, "p");
                var property = Expression.Property(parameter, match.Groups[1].Value);
                var text = match.Groups[2].Value;
                var value = text.StartsWith("'") ? text.Trim('\'') : Convert.ChangeType(text, Nullable.GetUnderlyingType(property.Type) ?? property.Type, CultureInfo.InvariantCulture);
                var lambda = Expression.Lambda(Expression.Equal(property, Expression.Constant(value, property.Type)), parameter);
                query = query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType }, query.Expression, Expression.Quote(lambda)));
            }

            // Rows are loaded all at once and synchronously on the calling thread, unlike
            // DevExpress instant feedback sources, which load in the background as rows are shown.
            return Enumerable.Cast<object>(query).ToList();
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSearchLookUpEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string KeyMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public string NullText { get; set; } = "";
        public string NullValuePrompt { get; set; } = "";
        public GridView PopupView { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.Data.ODataLinq;
    using DevExpress.XtraEditors.Repository;

    public class PopupSearchLookUpEditForm : Form
    {
        internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill };

        public PopupSearchLookUpEditForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Height = 250;
            Controls.Add(Grid);
        }
    }

    public class SearchLookUpEdit : UserControl
    {
        private readonly TextBox _text = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly Button _dropDown = new Button { Text = "▼", Dock = DockStyle.Right, Width = 30 };
        private PopupSearchLookUpEditForm _popup;
        private IList _rows;
        private object _editValue;

        public SearchLookUpEdit()
        {
            Controls.Add(_text);
            Controls.Add(_dropDown);
            _dropDown.Click += (s, e) => ShowPopup();
            _text.Click += (s, e) => ShowPopup();
        }

        public event EventHandler Popup;
        public event EventHandler EditValueChanged;

        public RepositoryItemSearchLookUpEdit Properties { get; } = new RepositoryItemSearchLookUpEdit();
        public object MenuManager { get; set; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value))
                {
                    return;
                }

                _editValue = value;
                UpdateText();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UpdateText();
        }

        public void Clear()
        {
            EditValue = null;
        }

        public PopupSearchLookUpEditForm GetPopupEditForm() => _popup;

        /// <summary>Lists the rows to pick from; a click or Enter picks a row.</summary>
        public void ShowPopup()
        {
            _rows = LoadRows();
            _popup?.Dispose();
            // The popup is a plain grid with no search panel, unlike the DevExpress search lookup,
            // and Properties.Buttons is not read, so the control always shows its one drop-down
            // button.
            _popup = new PopupSearchLookUpEditForm { Text = Properties.NullText, Width = Width };
            Properties.PopupView?.Attach(_popup.Grid);
            _popup.Grid.ReadOnly = true;
            _popup.Grid.AllowUserToAddRows = false;
            _popup.Grid.DataSource = _rows;
            _popup.Grid.CellClick += (s, e) => PickRow(e.RowIndex);
            _popup.Grid.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    PickRow(_popup.Grid.CurrentRow?.Index ?? -1);
                }
            };
            _popup.Location = PointToScreen(new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
            _popup.Show(FindForm());
        }

        private void PickRow(int index)
        {
            if (index >= 0 && index < _rows.Count)
            {
                _popup.Close();
                EditValue = GetField(_rows[index], Properties.ValueMember);
            }
        }

        private IList LoadRows()
        {
            IList rows = Properties.DataSource is ODataInstantFeedbackSource source ? source.GetRows() : ListBindingHelper.GetList(Properties.DataSource) as IList ?? new object[0];
            // Only the first sort entry of the popup view is used, unlike a DevExpress grid, which
            // sorts by each listed column in turn.
            var sort = Properties.PopupView?.SortInfo.FirstOrDefault();
            if (sort != null)
            {
                var sorted = rows.Cast<object>().OrderBy(r => GetField(r, sort.Column.FieldName));
                rows = (sort.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? sorted.Reverse() : sorted).ToList();
            }

            return rows;
        }

        private void UpdateText()
        {
            if (_editValue == null)
            {
                _text.Text = Properties.NullText;
                _text.ForeColor = SystemColors.GrayText;
                return;
            }

            _rows ??= LoadRows();
            var row = _rows.Cast<object>().FirstOrDefault(r => Equals(GetField(r, Properties.ValueMember), _editValue));
            _text.Text = Convert.ToString(row != null ? GetField(row, Properties.DisplayMember) : _editValue);
            _text.ForeColor = SystemColors.WindowText;
        }

        private static object GetField(object row, string field)
        {
            return TypeDescriptor.GetProperties(row).Find(field, false)?.GetValue(row);
        }
    }
}
