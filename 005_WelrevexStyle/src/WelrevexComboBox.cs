using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Combo box whose items are drawn in the Welrevex palette. TextAlign places the text of the
    /// closed box and TextAlignDropDownList the items in the dropped list. Restricted mode greys
    /// it out and swallows mouse buttons, the wheel and keys, so neither the list nor the shown
    /// value can change, but MouseEnter still runs.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class WelrevexComboBox : ComboBox, IRestrictable
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_MOUSEWHEEL = 0x020A;

        private bool _restricted = false;
        private HorizontalAlignment textAlign = HorizontalAlignment.Left;
        private HorizontalAlignment textAlignDropDownList = HorizontalAlignment.Left;

        public WelrevexComboBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Restricted
        {
            get { return _restricted; }
            set
            {
                _restricted = value;
                // The edit part of a DropDown combo is not owner-drawn, so it is greyed through
                // ForeColor.
                if (value) ForeColor = Color.Gray;
                else ResetForeColor();
                Invalidate();
                Update();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlignDropDownList
        {
            get { return textAlignDropDownList; }
            set
            {
                textAlignDropDownList = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The list opens in the native handling of the button press, so a restricted combo
            // drops these messages before any handling (and so raises no mouse or click event).
            if (Restricted && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONUP || m.Msg == WM_LBUTTONDBLCLK || m.Msg == WM_MOUSEWHEEL)) return;
            base.WndProc(ref m);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (Restricted)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Restricted)
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool closedBox = (e.State & DrawItemState.ComboBoxEdit) != 0;
            Color back = this.BackColor;
            Color fore = Color.Black;
            if (!closedBox && (e.State & DrawItemState.Selected) != 0) back = Color.FromArgb(216, 243, 241);
            if (!this.Enabled || Restricted)
            {
                back = Color.FromArgb(240, 240, 240);
                fore = Color.Gray;
            }
            using (SolidBrush b = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(b, e.Bounds);
            }
            if (e.Index < 0) return;

            HorizontalAlignment align = closedBox ? textAlign : textAlignDropDownList;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            if (align == HorizontalAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (align == HorizontalAlignment.Right) flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), this.Font, e.Bounds, fore, flags);
        }
    }
}
