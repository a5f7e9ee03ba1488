// Stand-in for DevExpress (no registry serves it): the XtraEditors controls the imaging utility's
// form uses, each built on the matching System.Windows.Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Uses the skin's 10 pt Segoe UI font (its stand-in where that font is missing).</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Font = new Font("Segoe UI", 10F);
        }

        /// <summary>
        /// Nothing reads this appearance, so colors and fonts set on it don't reach the form,
        /// unlike DevExpress.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Shows the text in a modal XtraForm with a button for each answer; the stand-in draws no icon.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            // Only YesNo and OKCancel get their own buttons; every other MessageBoxButtons value
            // shows a single OK button, where XtraMessageBox shows the buttons asked for.
            var answers = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                : buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
                : new[] { DialogResult.OK };
            using var form = new XtraForm
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
            };
            var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(600, 0), Location = new Point(20, 20) };
            form.Controls.Add(label);
            var top = label.Bottom + 20;
            var width = Math.Max(label.Right + 20, answers.Length * 100 + 20);
            var answerButtons = new Button[answers.Length];
            for (var i = 0; i < answers.Length; i++)
            {
                // Button text is the DialogResult name, such as Yes or OK, not the localized
                // captions DevExpress uses.
                answerButtons[i] = new Button { Text = answers[i].ToString(), DialogResult = answers[i], Bounds = new Rectangle(width - (answers.Length - i) * 100, top, 90, 30) };
            }

            form.Controls.AddRange(answerButtons);
            form.ClientSize = new Size(width, top + 45);
            form.AcceptButton = answerButtons[0];
            form.CancelButton = answerButtons[answers.Length - 1];
            return form.ShowDialog();
        }
    }

    public static class WindowsFormsSettings
    {
        /// <summary>The stand-in has no application settings to load.</summary>
        public static void LoadApplicationSettings()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public enum ImageAlignToText { None, LeftCenter }

    public class SimpleButtonImageOptions
    {
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
    }

    public class SimpleButton : Button
    {
        private readonly System.Windows.Forms.ToolTip _toolTip = new System.Windows.Forms.ToolTip();
        private string _toolTipText = "";

        /// <summary>
        /// The image options are stored but no image is drawn; DevExpress shows the ImageList image
        /// at ImageIndex beside the text.
        /// </summary>
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();

        public string ToolTip
        {
            get => _toolTipText;
            set
            {
                _toolTipText = value;
                _toolTip.SetToolTip(this, value);
            }
        }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        /// <summary>
        /// Nothing reads this appearance either, so it has no effect on the label.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Vertical keeps the width and grows the height to the wrapped text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get => _autoSizeMode;
            set
            {
                _autoSizeMode = value;
                FitHeight();
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            // Only Vertical is handled; Horizontal and the other modes change no size here, while
            // DevExpress's Horizontal mode fits the width to the text.
            if (_autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0)
            {
                var height = TextRenderer.MeasureText(Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
                if (Height != height)
                {
                    Height = height;
                }
            }
        }
    }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButton
    {
        public NavigatorButton(NavigatorButtonType buttonType)
        {
            ButtonType = buttonType;
        }

        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string Hint { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
    }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First);
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage);
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev);
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next);
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage);
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last);
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
        public object ImageList { get; set; }

        internal IEnumerable<NavigatorButton> All => new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit };
    }

    public class NavigatorButtonClickEventArgs : System.EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button)
        {
            Button = button;
        }

        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Ellipsis, Glyph }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Shown as a progress bar from 0 to 100.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
    }
}
