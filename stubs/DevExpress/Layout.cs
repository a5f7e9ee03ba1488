// Stand-in for DevExpress (no registry serves it): TablePanel, laid out by a TableLayoutPanel.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, AutoSize, Relative }

    public class TablePanelColumn
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width)
        {
            Style = style;
            Width = width;
        }

        public TablePanelEntityStyle Style { get; }
        public float Width { get; }
    }

    public class TablePanelRow
    {
        public TablePanelRow(TablePanelEntityStyle style, float height)
        {
            Style = style;
            Height = height;
        }

        public TablePanelEntityStyle Style { get; }
        public float Height { get; }
    }

    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        public List<TablePanelColumn> Columns { get; } = new List<TablePanelColumn>();
        public List<TablePanelRow> Rows { get; } = new List<TablePanelRow>();
        public bool UseSkinIndents { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Absolute sizes stay, AutoSize fits the content and Relative shares what is left.
        /// </summary>
        public void EndInit()
        {
            // Column and row styles are rebuilt from Columns and Rows only when EndInit runs, so
            // later additions to those lists change nothing until it runs again, while DevExpress
            // applies its collections as they change.
            ColumnCount = Columns.Count;
            ColumnStyles.Clear();
            foreach (var column in Columns)
            {
                ColumnStyles.Add(new ColumnStyle(ToSizeType(column.Style), column.Style == TablePanelEntityStyle.AutoSize ? 0 : column.Width));
            }

            RowCount = Rows.Count;
            RowStyles.Clear();
            foreach (var row in Rows)
            {
                RowStyles.Add(new RowStyle(ToSizeType(row.Style), row.Style == TablePanelEntityStyle.AutoSize ? 0 : row.Height));
            }
        }

        private static SizeType ToSizeType(TablePanelEntityStyle style)
        {
            return style == TablePanelEntityStyle.Absolute ? SizeType.Absolute : style == TablePanelEntityStyle.AutoSize ? SizeType.AutoSize : SizeType.Percent;
        }
    }
}
