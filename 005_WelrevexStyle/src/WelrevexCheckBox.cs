using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Check box with a square glyph in the Welrevex palette: accent fill and a white tick when
    /// checked.
    /// </summary>
    [ToolboxBitmap(typeof(CheckBox))]
    public class WelrevexCheckBox : CheckBox
    {
        private bool hover;

        public WelrevexCheckBox()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Transparent, so the container (such as a WelrevexGroupBox's fill) shows behind it.
            this.BackColor = Color.Transparent;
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
            Color accent = Color.FromArgb(29, 211, 210);
            Color fill = this.Checked ? accent : hover ? Color.FromArgb(216, 243, 241) : Color.White;
            Color border = this.Focused || this.Checked ? accent : hover ? Color.FromArgb(160, 224, 220) : Color.FromArgb(202, 202, 202);
            Color foreColor = Color.Black;
            if (!this.Enabled)
            {
                fill = this.Checked ? Color.Gray : Color.FromArgb(240, 240, 240);
                border = Color.FromArgb(202, 202, 202);
                foreColor = Color.Gray;
            }

            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle glyph = new Rectangle(1, (this.ClientRectangle.Height - 12) / 2, 12, 12);
            using (SolidBrush b = new SolidBrush(fill)) g.FillRectangle(b, glyph);
            using (Pen p = new Pen(border)) g.DrawRectangle(p, glyph);
            if (this.Checked)
            {
                using (Pen tick = new Pen(Color.White, 2))
                {
                    g.DrawLines(tick, new[] { new Point(glyph.X + 3, glyph.Y + 6), new Point(glyph.X + 5, glyph.Y + 9), new Point(glyph.X + 9, glyph.Y + 3) });
                }
            }

            SizeF measure = g.MeasureString(this.Text, this.Font);
            using (SolidBrush sb = new SolidBrush(foreColor))
            {
                g.DrawString(this.Text, this.Font, sb, 17, (this.ClientRectangle.Height - measure.Height) / 2f);
            }
        }
    }
}
