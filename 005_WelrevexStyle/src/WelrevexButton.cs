/*
 * A Windows Forms button that paints itself: a rounded outline filled with a vertical gradient
 * whose colours come from the hover, pressed, focus, enabled, Restricted and MainFeature state.
 * Mouse and key handlers set the hover and pressed flags, and OnPaint reads them to pick colours.
 * While Restricted is set, click, wheel and press events stop before the base handlers, so they
 * are not raised, and the button is painted grey. OnPaint draws the text centred with its '&'
 * characters removed, and when the text had one it underlines one measured character.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// UserPaint is switched on in the constructor, so every frame comes from OnPaint rather than
    /// the standard button renderer.
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class WelrevexButton : Button, IRestrictable
    {
        /// <summary>
        /// Set by mouse enter and leave; OnPaint reads it to choose the hover colours.
        /// </summary>
        private bool hover;
        /// <summary>
        /// Set by mouse down or Space and cleared by mouse up or key up; in OnPaint the pressed
        /// colours win over the hover colours.
        /// </summary>
        private bool pressed;
        private bool mainFeature = false;
        private bool _restricted = false;

        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public bool MainFeature
        {
            get { return mainFeature; }
            // No repaint is requested here, so a change shows only on the next paint.
            set { mainFeature = value; }
        }

        public WelrevexButton()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Restricted
        {
            get
            {
                return _restricted;
            }

            set
            {
                // Invalidate followed by Update repaints at once, so the grey look appears or
                // clears without waiting for the message queue.
                _restricted = value;
                Invalidate();
                Update();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Returning before the base call means Click subscribers are never notified while
            // restricted; the same pattern guards the mouse handlers below.
            if (Restricted) return;
            base.OnClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (Restricted) return;
            base.OnDoubleClick(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (Restricted) return;
            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (Restricted) return;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            if (Restricted) return;
            base.OnMouseCaptureChanged(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (Restricted) return;
            base.OnMouseWheel(e);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (Restricted) return;
            // Cleared before the base call so the paint that follows no longer uses the pressed
            // colours.
            pressed = false;
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (Restricted) return;
            pressed = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Enter and leave are not guarded by Restricted, so hover stays correct when the
            // restriction is lifted.
            hover = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Rotates pt about mid by the given degrees. Each product is truncated to int on its own,
        /// so results can be off by a pixel: (10,0) about (0,0) by 90 gives X = 0 - 0 = 0 and Y = 0
        /// + 10 = 10.
        /// </summary>
        private Point RotatePoint(Point pt, Point mid, double degrees)
        {
            Point ptRet = Point.Empty;
            ptRet.X = (int)((pt.X - mid.X) * Math.Cos(degrees * Math.PI / 180)) -  //convert degrees to radians 
             (int)((pt.Y - mid.Y) * Math.Sin(degrees * Math.PI / 180));

            ptRet.Y = (int)((pt.Y - mid.Y) * Math.Cos(degrees * Math.PI / 180)) +
             (int)((pt.X - mid.X) * Math.Sin(degrees * Math.PI / 180));


            ptRet.X += mid.X;
            ptRet.Y += mid.Y;
            return ptRet;
        }

        /// <summary>
        /// Same computation as RotatePoint: a rotation of pt about mid, not a shift.
        /// </summary>
        private Point TranslatePoint(Point pt, Point mid, double degrees)
        {
            Point ptRet = Point.Empty;
            ptRet.X = (int)((pt.X - mid.X) * Math.Cos(degrees * Math.PI / 180)) -  //convert degrees to radians
            (int)((pt.Y - mid.Y) * Math.Sin(degrees * Math.PI / 180));

            ptRet.Y = (int)((pt.Y - mid.Y) * Math.Cos(degrees * Math.PI / 180)) +
              (int)((pt.X - mid.X) * Math.Sin(degrees * Math.PI / 180));

            ptRet.X += mid.X;
            ptRet.Y += mid.Y;
            return ptRet;
        }

        private Matrix BuildMatrix(float degrees, float x, float y)
        {
            Matrix m = new Matrix();
            Matrix m2 = new Matrix();
            m2.Translate(x, y);
            m.Rotate(degrees);
            // Multiply uses the default prepend order, so the result is m2 times m: points are
            // moved by (x, y) and then rotated.
            m.Multiply(m2);
            return m;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Draw a rounded rectangle
            Color background = Color.FromArgb(237, 237, 237);
            Color border = Color.FromArgb(202, 202, 202);
            Color disabledBackground = Color.FromArgb(240, 240, 240);
            Color disabledBorder = Color.FromArgb(246, 246, 246);
            Color clickBackground = Color.FromArgb(152, 243, 236);
            Color clickBorder = Color.FromArgb(29, 211, 210);
            Color hoverBackground = Color.FromArgb(216, 243, 241);
            Color hoverBorder = Color.FromArgb(160, 224, 220);
            Color focusedBorder = Color.FromArgb(206, 206, 206);
            Color foreColorb = Color.Black;
            Color foreColorbs = Color.Gray;
            
            // Later checks overwrite these in order: hover, then pressed, then disabled or
            // restricted, so the last one that applies wins.
            Color current = background;
            Color currentBorder = border;
            Color foreColor = foreColorb;
            Color focusedB = focusedBorder;

            // Focus changes only the outline colour; the outline is always drawn with focusedB,
            // not with currentBorder.
            if (this.Focused) focusedB = Color.FromArgb(29, 211, 210);

            // Override colors based on button state
            if (hover)
            {
                current = hoverBackground;
                currentBorder = hoverBorder;
            }
            if (pressed)
            {
                current = clickBackground;
                currentBorder = clickBorder;
                
            }
            // A restricted button looks disabled even while Enabled is true.
            if (!this.Enabled || Restricted)
            {
                foreColor = foreColorbs;
                current = disabledBackground;
                currentBorder = disabledBorder;
            }

            // Paint the background
            System.Drawing.Graphics g = pevent.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            
            // Painting the parent background first lets the area outside the rounded corners show
            // what lies behind the button.
            ButtonRenderer.DrawParentBackground(g, this.ClientRectangle, this); 

            using System.Drawing.Pen backPen = new System.Drawing.Pen(this.BackColor);
            g.DrawRectangle(backPen, this.ClientRectangle);
           
            using GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.StartFigure();

            int diameter = 10;
            // One arc of diameter 10 per corner, joined into a closed shape. Right and bottom are
            // exclusive, so the arcs start diameter + 1 in: with a width of 75 the right arcs
            // start at x = 64 and end at 74.
            graphicsPath.AddArc(0, 0, diameter, diameter, 180, 90);
            graphicsPath.AddArc(this.ClientRectangle.Right - (diameter + 1), this.ClientRectangle.Top, diameter, diameter, 270, 90);
            graphicsPath.AddArc(this.ClientRectangle.Right - (diameter + 1), this.ClientRectangle.Bottom - (diameter + 1), diameter, diameter, 0, 90);
            graphicsPath.AddArc(this.ClientRectangle.Left, this.ClientRectangle.Bottom - (diameter + 1), diameter, diameter, 90, 90);
            
            graphicsPath.CloseFigure();
           
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // This runs after the state checks, so it also replaces the pressed colours whenever
            // the mouse is not over the button. A disabled or restricted button keeps its grey look.
            if (mainFeature && hover == false && this.Enabled && !Restricted)
            {
                current = Color.FromArgb(216, 243, 241);
                currentBorder = Color.FromArgb(159, 224, 220);
            }
            // currentBorder is only the lower end of this top-to-bottom gradient; it is never
            // stroked.
            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, current, currentBorder, (float)90))
            {
                g.FillPath(brush, graphicsPath);
            }
            using (Pen p1ww = new Pen(focusedB, 1))
            {
                g.DrawPath(p1ww, graphicsPath);
            }
            
            if (!this.Enabled)
            {
                foreColor = Color.Gray;
            }

            using (SolidBrush sb = new SolidBrush(foreColor))
            {
                List<StringChunks> sbs = new List<StringChunks>();
                StringChunks tsb = new StringChunks();
                StringBuilder sb2 = new StringBuilder();
                int index = -1;
                int currentindex = -1;
                // Each '&' is dropped and its position in the original text stored in index, so
                // the last one wins. With one ampersand that position is also the stripped-text
                // index of the character after it: "Fi&le" gives index 2, which is the 'l' of
                // "File".
                foreach (char s3 in this.Text)
                {
                    currentindex++;
                    if (s3 == '&')
                    {
                        index = currentindex;
                        if (tsb.sb.Length != 0)
                        {
                            sbs.Add(tsb);
                            tsb = null;
                        }
                    }
                    else
                    {
                        sb2.Append(s3);
                    }
                }
                if (tsb != null)
                {
                    if (tsb.sb.Length != 0) sbs.Add(tsb);
                }

                //No graphics character
                SizeF measure = g.MeasureString(sb2.ToString(), this.Font);
                // Centres the stripped text: with a width of 75 and text 40 wide, measureX is 37.5
                // - 20 = 17.5.
                float measureX = (this.ClientRectangle.Width / 2f) - (measure.Width / 2f);
                float measureY = (this.ClientRectangle.Height / 2f) - (measure.Height / 2f);

                if (index == -1)
                {
                    g.DrawString(sb2.ToString(), this.Font, sb, measureX, measureY);
                }
                else
                {
                    // With graphics parsing
                    var ranges = new List<CharacterRange>();

                    int underlineStart = -1;
                    // An ampersand in front shows up as two ranges, and underlineStart 0 picks the
                    // first character: "&File" underlines 'F'.
                    if (index == 0)
                    {
                        underlineStart = 0;
                        ranges.Add(new CharacterRange(0, 1));
                        ranges.Add(new CharacterRange(index + 1, sb2.ToString().Length - index - 1));
                    }
                    // When the last character is underlined, this branch and the next both add
                    // ranges. underlineStart 1 still selects the range (length - 1, 1): "Fil&e"
                    // gives index 3 and underlines 'e'.
                    if (index == sb2.ToString().Length - 1)
                    {
                        underlineStart = 1;
                        ranges.Add(new CharacterRange(0, sb2.ToString().Length - 2));
                        ranges.Add(new CharacterRange(sb2.ToString().Length - 1, 1));
                    }
                    // For any other position the middle range (index, 1) is entry 1, the character
                    // that followed the ampersand.
                    if (index != 0)
                    {
                        underlineStart = 1;
                        ranges.Add(new CharacterRange(0, index-1));
                        ranges.Add(new CharacterRange(index, 1));
                        ranges.Add(new CharacterRange(index +1, sb2.ToString().Length - index - 1));
                    }

                    using StringFormat f = new StringFormat();
                    f.FormatFlags = StringFormatFlags.NoClip;
                    f.SetMeasurableCharacterRanges(ranges.ToArray());

                    // The default format measures from the top-left of the client area, which
                    // starts at (0,0). The returned bounds are therefore shifted by measureX and
                    // measureY to match where DrawString placed the text.
                    var r2 = g.MeasureCharacterRanges(sb2.ToString(), this.Font, this.ClientRectangle, f);
                   
                    g.DrawString(sb2.ToString(), this.Font, sb, measureX, measureY);

                    // The underline uses ForeColor, and grey only when disabled. The text itself
                    // is grey when disabled or restricted.
                    Color defaultC = this.ForeColor;
                    if (!this.Enabled)
                    {
                        defaultC = Color.Gray;
                    }
                    using (Pen pen = new Pen(defaultC, 1))
                    {
                        RectangleF r3 = r2[underlineStart].GetBounds(g);
                        // The line is raised a twelfth of the character height above the bottom of
                        // its bounds: 1.25 pixels for a height of 15.
                        float third = r3.Height / 12;
                        g.DrawLine(pen, r3.Left + measureX, r3.Bottom + measureY - third, r3.Right + measureX, r3.Bottom + measureY - third);
                    }
                   
                }
            }
        }

        /// <summary>
        /// Only suspends and resumes layout; nothing else is set up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Restricted does not block this, but OnPaint gives the restricted colours priority,
            // so the pressed look does not show.
            if (kevent.KeyCode == Keys.Space)
            {
                pressed = true;
                Invalidate();
            }

            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            // ButtonBase.OnKeyUp raises the click for Space. It goes through OnClick, so a
            // restricted button still raises no click.
            if (pressed)
            {
                pressed = false;
                Invalidate();
            }

            base.OnKeyUp(kevent);
        }

        /// <summary>
        /// Pairs a text builder with an underline flag; the paint loop only reads the builder's
        /// length.
        /// </summary>
        class StringChunks
        {
            public bool underline;
            public StringBuilder sb = new StringBuilder();
        }
    }
}
