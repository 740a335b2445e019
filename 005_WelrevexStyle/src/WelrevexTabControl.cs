using System.Drawing;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Tab control with owner-drawn tabs: the selected tab is white with an accent line on top,
    /// the others use the button fill.
    /// </summary>
    [ToolboxBitmap(typeof(TabControl))]
    public class WelrevexTabControl : TabControl
    {
        public WelrevexTabControl()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = e.Index == this.SelectedIndex;
            using (SolidBrush b = new SolidBrush(selected ? Color.White : Color.FromArgb(237, 237, 237)))
            {
                e.Graphics.FillRectangle(b, e.Bounds);
            }
            if (selected)
            {
                using (SolidBrush b = new SolidBrush(Color.FromArgb(29, 211, 210)))
                {
                    e.Graphics.FillRectangle(b, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, 2);
                }
            }
            TextRenderer.DrawText(e.Graphics, this.TabPages[e.Index].Text, this.Font, e.Bounds, this.Enabled ? Color.Black : Color.Gray,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Shows only the selected page: mono keeps showing the old page when a page is inserted in
        /// front of the selected one.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (TabPage page in this.TabPages)
            {
                if (page != this.SelectedTab)
                    page.Hide();
            }
            this.SelectedTab?.Show();
            base.OnLayout(levent);
        }
    }
}
