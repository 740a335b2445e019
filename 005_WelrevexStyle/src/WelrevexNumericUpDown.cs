using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Numeric box whose Value is a whole number, as bit-field values are. ValueFloat reads and
    /// sets the same number as a double, for values already scaled for display.
    /// </summary>
    [ToolboxBitmap(typeof(NumericUpDown))]
    public class WelrevexNumericUpDown : NumericUpDown
    {
        [DefaultValue(0)]
        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueFloat
        {
            get { return (double)base.Value; }
            set { base.Value = (decimal)value; }
        }
    }
}
