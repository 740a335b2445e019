using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Radio button with a round glyph in the Welrevex palette. Restricted mode greys it out and
    /// swallows clicks, mouse buttons and keys, but hover tracking and MouseEnter still run.
    /// </summary>
    [ToolboxBitmap(typeof(RadioButton))]
    public class WelrevexRadioButton : RadioButton, IRestrictable
    {
        private bool hover;
        private bool _restricted = false;

        public WelrevexRadioButton()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Transparent, so the container (such as a WelrevexGroupBox's fill) shows behind it.
            this.BackColor = Color.Transparent;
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
                Invalidate();
                Update();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // RadioButton sets Checked in OnClick, for mouse, Space and arrow-key entry alike, so
            // this guard keeps a restricted button unchanged.
            if (Restricted) return;
            base.OnClick(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Taking the focus can check a radio button too (mono does it without OnClick).
            if (Restricted) return;
            base.OnEnter(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (Restricted) return;
            base.OnMouseClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (Restricted) return;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (Restricted) return;
            base.OnMouseUp(mevent);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            if (Restricted) return;
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (Restricted) return;
            base.OnKeyUp(kevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Color fill = hover ? Color.FromArgb(216, 243, 241) : Color.White;
            Color border = this.Focused ? Color.FromArgb(29, 211, 210) : hover ? Color.FromArgb(160, 224, 220) : Color.FromArgb(202, 202, 202);
            Color dot = Color.FromArgb(29, 211, 210);
            Color foreColor = Color.Black;
            if (!this.Enabled || Restricted)
            {
                fill = Color.FromArgb(240, 240, 240);
                border = Color.FromArgb(202, 202, 202);
                dot = Color.Gray;
                foreColor = Color.Gray;
            }

            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // A 12-pixel circle, centred vertically at the left, with a 6-pixel dot when checked.
            Rectangle glyph = new Rectangle(1, (this.ClientRectangle.Height - 12) / 2, 12, 12);
            using (SolidBrush b = new SolidBrush(fill)) g.FillEllipse(b, glyph);
            using (Pen p = new Pen(border)) g.DrawEllipse(p, glyph);
            if (this.Checked)
            {
                using (SolidBrush b = new SolidBrush(dot)) g.FillEllipse(b, glyph.X + 3, glyph.Y + 3, 6, 6);
            }

            SizeF measure = g.MeasureString(this.Text, this.Font);
            using (SolidBrush sb = new SolidBrush(foreColor))
            {
                g.DrawString(this.Text, this.Font, sb, 17, (this.ClientRectangle.Height - measure.Height) / 2f);
            }
        }
    }
}
