// Stand-ins for the vendor board windows AUDINT003Interface.MainForm and AUDINT4Interface.MainForm:
// plain forms showing the connected board and its firmware version.
using System.Windows.Forms;

namespace AUDINTStubs
{
    public class BoardForm : Form
    {
        internal BoardForm(string title, StubBoard board)
        {
            Text = title;
            Controls.Add(new Label { Text = board.Description, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        }
    }
}

namespace AUDINT003Interface
{
    public class MainForm : AUDINTStubs.BoardForm
    {
        public MainForm(AUDINT003Comms.AI3COM ai3, AUDINT003Comms.SupplyLimits supplyLimits) : base("Audio Interface 3", ai3) { }
    }
}

namespace AUDINT4Interface
{
    public class MainForm : AUDINTStubs.BoardForm
    {
        public MainForm(AUDINT4Comms.AI4COM ai4, AUDINT4Comms.SupplyLimits supplyLimits) : base("Audio Interface 4", ai4) { }
    }
}
