// Stand-in for DevExpress (no registry serves it): XtraBars, drawn as a MenuStrip for the main menu
// and a StatusStrip for the status bar inside the form's bar dock controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { Top, Bottom }

    public enum BarDockStyle { None, Top, Bottom }

    public enum BarStaticItemSize { None, Content, Spring }

    public enum BarItemLinkAlignment { Default, Left, Right }

    /// <summary>
    /// Only Item is carried; DevExpress's ItemClickEventArgs also gives the clicked Link.
    /// </summary>
    public class ItemClickEventArgs : System.EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The customization flags are stored but nothing reads them, so the user can't customize
        /// bars here, unlike the DevExpress bar manager.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public void BeginInit()
        {
        }

        /// <summary>Each bar becomes a strip in the dock control on its side.</summary>
        public void EndInit()
        {
            foreach (var bar in Bars)
            {
                // A bar docked None goes to the top dock control, where DevExpress would float it;
                // DockRow, DockCol, CanDockStyle and OptionsBar are not applied either.
                var dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                var dockControl = DockControls.First(d => d.Dock == dock);
                ToolStrip strip = bar == StatusBar ? new StatusStrip { SizingGrip = false } : bar == MainMenu ? new MenuStrip() : new ToolStrip();
                strip.Text = bar.Text;
                strip.Dock = DockStyle.Fill;
                strip.Items.AddRange(bar.LinksPersistInfo.Select(l => l.Item.ToolStripItem).ToArray());
                dockControl.Controls.Add(strip);
            }
        }
    }

    /// <summary>Keeps the height of the strip it holds.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Controls.Count > 0 && Height != Controls[0].PreferredSize.Height)
            {
                Height = Controls[0].PreferredSize.Height;
            }
        }
    }

    public class BarOptions
    {
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; } = "";
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get; set; } = "";
    }

    public abstract class BarItem : Component
    {
        private ToolStripItem _toolStripItem;
        private string _caption = "";
        private bool _enabled = true;

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value ?? "";
                if (_toolStripItem != null)
                {
                    _toolStripItem.Text = _caption;
                }
            }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                if (_toolStripItem != null)
                {
                    _toolStripItem.Enabled = value;
                }
            }
        }

        public int Id { get; set; }
        public string Name { get; set; } = "";
        public BarItemLinkAlignment Alignment { get; set; }
        public Size Size { get; set; }
        public int Width { get; set; }

        internal ToolStripItem ToolStripItem
        {
            get
            {
                if (_toolStripItem == null)
                {
                    _toolStripItem = CreateToolStripItem();
                    _toolStripItem.Text = _caption;
                    _toolStripItem.Enabled = _enabled;
                    _toolStripItem.Name = Name;
                    if (Alignment == BarItemLinkAlignment.Right)
                    {
                        _toolStripItem.Alignment = ToolStripItemAlignment.Right;
                    }
                }

                return _toolStripItem;
            }
        }

        public void PerformClick()
        {
            if (Enabled)
            {
                ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        protected abstract ToolStripItem CreateToolStripItem();
    }

    public class BarButtonItem : BarItem
    {
        protected override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem();
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        protected override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem();
            // The sub-menu is filled once, when its ToolStripItem is first built, so links added
            // later are not shown, while DevExpress reflects them.
            item.DropDownItems.AddRange(LinksPersistInfo.Select(l => l.Item.ToolStripItem).ToArray());
            return item;
        }
    }

    public class BarLinkContainerItem : BarSubItem
    {
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public int MinWidth { get; set; }

        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripStatusLabel
            {
                Spring = AutoSize == BarStaticItemSize.Spring,
                AutoSize = AutoSize != BarStaticItemSize.None,
                Width = Width,
                TextAlign = ContentAlignment.MiddleLeft
            };
        }
    }

    /// <summary>An editor in a bar; with a progress bar repository item, EditValue 0-100 is drawn.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;

        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                _editValue = value;
                if (ToolStripItem is ToolStripProgressBar bar)
                {
                    // The range is fixed at 0 to 100 and values outside it are clamped, while
                    // DevExpress's progress bar takes its Minimum and Maximum from the repository
                    // item.
                    bar.Value = System.Math.Max(0, System.Math.Min(100, System.Convert.ToInt32(value ?? 0)));
                }
                else
                {
                    ToolStripItem.Text = System.Convert.ToString(value);
                }
            }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            return Edit is RepositoryItemProgressBar
                ? new ToolStripProgressBar { Minimum = 0, Maximum = 100, Size = new Size(Size.Width, 16) }
                : (ToolStripItem)new ToolStripLabel();
        }
    }
}
