using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Status strip that starts with one label per StatusStripMessageType, in enum order, so
    /// Items[(int)type] is the label for that kind of message. Items added later follow them.
    /// </summary>
    [ToolboxBitmap(typeof(StatusStrip))]
    public class WelrevexStatusStrip : StatusStrip
    {
        public WelrevexStatusStrip()
        {
            this.BackColor = Color.FromArgb(237, 237, 237);
            foreach (StatusStripMessageType type in Enum.GetValues(typeof(StatusStripMessageType)))
            {
                // Alert takes the spare width; the others sit after it, each behind a divider.
                this.Items.Add(new ToolStripStatusLabel()
                {
                    Name = "toolStripStatusLabel" + type,
                    Spring = type == StatusStripMessageType.Alert,
                    TextAlign = ContentAlignment.MiddleLeft,
                    BorderSides = type == StatusStripMessageType.Alert ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.Left,
                    BorderStyle = Border3DStyle.Etched
                });
            }
        }
    }
}
