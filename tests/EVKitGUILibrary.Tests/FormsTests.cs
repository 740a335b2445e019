/*
 * Tests the reusable forms against a tiny DUT map, which the Field and Reg helpers build and which
 * is installed as the static DUT map. Each form talks outward through events. RegisterMapForm
 * raises RegisterChanged, and a BlockForm raises BitFieldChanged, which a BlockDiagramForm passes
 * on with itself as sender. InterruptRawStateFlagEnClrForm both writes and asks for reads through
 * RequestBitFieldRead. In most facts the test's handlers play the main window's part by writing
 * into the map. The final fact wires a real EVKitGUI instead, so the panel's Read button goes
 * through the board.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using RegisterMapTypes;
using WelrevexStyle;
using Xunit;

namespace EVKitGUILibrary.Tests
{
    public class FormsTests
    {
        /// <summary>
        /// bitWidth defaults to 1, so a call without width describes a one-bit field.
        /// </summary>
        private static string Field(string name, int offset, int width = 1) =>
            $"<s:field><s:name>{name}</s:name><s:bitOffset>{offset}</s:bitOffset><s:bitWidth>{width}</s:bitWidth></s:field>";

        /// <summary>
        /// The address is written in decimal, so Reg(0x10, ...) puts 16 in addressOffset. The
        /// fields are joined in the order given.
        /// </summary>
        private static string Reg(int address, string name, params string[] fields) =>
            $"<s:register><s:name>{name}</s:name><s:addressOffset>{address}</s:addressOffset>{string.Join("", fields)}</s:register>";

        // A tiny DUT map: one control register and the five fields of one interrupt.
        private static readonly string Map = "<s:component xmlns:s=\"http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009\"><s:memoryMaps><s:memoryMap><s:addressBlock><s:baseAddress>0</s:baseAddress>"
            + Reg(0x10, "CTRL", Field("VOL", 0, 7), Field("MUTE", 7))
            + Reg(0x20, "IRQ", Field("THERMSHDN_RAW", 0), Field("THERMSHDN_STATE", 1), Field("THERMSHDN_FLAG", 2))
            + Reg(0x21, "IRQ_EN", Field("THERMSHDN_EN", 0)) + Reg(0x22, "IRQ_CLR", Field("THERMSHDN_CLR", 0))
            + "</s:addressBlock></s:memoryMap></s:memoryMaps></s:component>";

        /// <summary>
        /// Replaces the DUT entry in the static EVKitGUI.RegMaps, so each test starts from a
        /// freshly parsed map. The cast assumes RegMaps is that Dictionary.
        /// </summary>
        private static RegMap NewDUTMap()
        {
            var map = new RegMap(Map, false);
            ((Dictionary<RegisterSpace, RegMap>)EVKitGUI.RegMaps)[RegisterSpace.DUT] = map;
            return map;
        }

        [Fact]
        public void RegisterMapEditRaisesRegisterChangedAndShowsValue()
        {
            NewDUTMap();
            using (var form = new RegisterMapForm(RegisterSpace.DUT, new List<int> { 0x10, 0x11, 0x20 }))
            {
                var events = new List<RegisterChangedEventArgs>();
                form.RegisterChanged += (s, e) => events.Add(e);
                var grid = form.Controls.OfType<DataGridView>().Single();
                // Address 0x11 is not in the map, so the grid lists only 0x10 and 0x20.
                Assert.Equal(new[] { "0x10", "0x20" }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[0].Value));
                // Column 11 holds the field summary of a row.
                Assert.Equal("VOL = 0x0, MUTE = 0x0", grid.Rows[0].Cells[11].Value);

                // "8a" without a prefix is taken as hex. 0x8A is 1000 1010 in binary, so VOL in
                // bits 0 to 6 becomes 0xA and MUTE in bit 7 becomes 1. The cell is then rewritten
                // as 0x8A.
                grid.Rows[0].Cells[2].Value = "8a";

                Assert.Equal((RegisterSpace.DUT, 0x10, (byte)0x8A), (events.Single().registerSpace, events.Single().address, events.Single().value));
                Assert.Equal("0x8A", grid.Rows[0].Cells[2].Value);
                Assert.Equal("VOL = 0xA, MUTE = 0x1", grid.Rows[0].Cells[11].Value);
            }
        }

        /// <summary>
        /// A minimal BlockForm with one check box whose Tag names MUTE. Change lets the test call
        /// the protected RaiseBitFieldChanged.
        /// </summary>
        private class Dialog : BlockForm
        {
            public readonly WelrevexCheckBox Box = new WelrevexCheckBox { Tag = "MUTE" };

            public Dialog(string name)
            {
                Name = name;
                Controls.Add(Box);
                // InitializeCustomAttributes runs after the tagged box has been added to Controls.
                InitializeCustomAttributes();
            }

            public void Change(string name, int value) => RaiseBitFieldChanged(name, value);
        }

        private class Diagram : BlockDiagramForm
        {
            /// <summary>
            /// Records the sender that each updateOtherDialogs call receives.
            /// </summary>
            public readonly List<object> HookSenders = new List<object>();

            public Diagram(List<BlockForm> dialogs)
            {
                // StoreBlockForms files the dialogs by Name, which is how the override below finds
                // dialog "B".
                StoreBlockForms(dialogs);
            }

            // As the device's diagram does: a change from one dialog refreshes the other.
            protected override void updateOtherDialogs(object sender, string bfName, int value, RegisterSpace registerSpace)
            {
                HookSenders.Add(sender);
                dict_FormName_to_FormObject["B"].UpdateBitField(bfName, registerSpace);
            }
        }

        [Fact]
        public void BlockDiagramRelaysDialogChangeAndUpdatesOtherDialog()
        {
            RegMap map = NewDUTMap();
            var a = new Dialog("A");
            var b = new Dialog("B");
            using (var diagram = new Diagram(new List<BlockForm> { a, b }))
            {
                var written = new List<(object, string, int, RegisterSpace)>();
                // The handler writes into the map, and B's box then reads MUTE as 1. This only
                // works if BitFieldChanged runs before updateOtherDialogs refreshes B.
                diagram.BitFieldChanged += (s, n, v, rs) => { written.Add((s, n, v, rs)); map.SetBitField(n, v); };

                a.Change("MUTE", 1);

                // Outside listeners see the diagram as sender, while the hook receives dialog A.
                Assert.Equal((diagram, "MUTE", 1, RegisterSpace.DUT), written.Single());
                Assert.Same(a, diagram.HookSenders.Single());
                Assert.True(b.Box.Checked);
            }
        }

        private class Entries : BlockForm
        {
            /// <summary>
            /// Hex edits VOL and holds at most two typed characters; Number edits MUTE.
            /// </summary>
            public readonly TextBox Hex = new TextBox { Tag = "VOL", MaxLength = 2 };
            public readonly WelrevexNumericUpDown Number = new WelrevexNumericUpDown { Tag = "MUTE" };

            public Entries()
            {
                var group = new Panel();
                // The panel holds a label and two radio buttons, and Controls[1] is the first
                // radio button, which AddGenericMapping ties to THERMSHDN_EN.
                group.Controls.AddRange(new Control[] { new Label(), new WelrevexRadioButton(), new WelrevexRadioButton { TabIndex = 1 } });
                Controls.AddRange(new Control[] { Hex, Number, group });
                AddGenericMapping("THERMSHDN_EN", RegisterSpace.DUT, group.Controls[1]);
                InitializeCustomAttributes();
            }
        }

        [Fact]
        public void DialogWritesTypedHexAndNumberAndRefusesTooLongHex()
        {
            NewDUTMap();
            using (var form = new Entries())
            {
                var written = new List<(string, int)>();
                form.BitFieldChanged += (s, n, v, rs) => written.Add((n, v));
                form.Show();
                // Enter is simulated by invoking TextBox's protected OnKeyPress with a carriage
                // return.
                Action enter = () => typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Hex, new object[] { new KeyPressEventArgs('\r') });

                // UpButton takes MUTE from 0 to 1, and Enter on "0x1F" writes VOL as 0x1F, in that
                // order.
                form.Number.UpButton();
                form.Hex.Text = "0x1F";
                enter();
                Assert.Equal(new[] { ("MUTE", 1), ("VOL", 0x1F) }, written);
                // After the write, the selection starts at 2 and covers two characters.
                Assert.Equal((2, 2), (form.Hex.SelectionStart, form.Hex.SelectionLength));

                int warnings = 0;
                // The timer closes each modal form it finds and counts it. Nine characters bring
                // one warning and no write, so written stays at two entries.
                using (var closer = new Timer { Interval = 50 })
                {
                    closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x => { warnings++; x.Close(); });
                    closer.Start();
                    form.Hex.Text = "123456789";
                    enter();
                }
                Assert.Equal((1, 2), (warnings, written.Count));
            }
        }

        private static InterruptRawStateFlagEnClrForm ShowPanel()
        {
            // The key THERMSHDN is the prefix of the control names the panel uses, such as
            // THERMSHDN_FLAG.
            var panel = new InterruptRawStateFlagEnClrForm(new Dictionary<string, string> { { "THERMSHDN", "Thermal shutdown" } });
            panel.Show();
            return panel;
        }

        /// <summary>
        /// Searches child controls recursively and requires exactly one match.
        /// </summary>
        private static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        [Fact]
        public void InterruptClearButtonWritesClearFieldAndReadsFlagBack()
        {
            RegMap map = NewDUTMap();
            using (var panel = ShowPanel())
            {
                var written = new List<(string, int)>();
                panel.BitFieldChanged += (s, n, v, rs) => { written.Add((n, v)); map.SetBitField(n, v); };
                // Before returning the field's value, the read handler sets IRQ to 0x01, keeping
                // only RAW, so the flag reads back cleared.
                panel.RequestBitFieldRead += (object s, string n, out int v, RegisterSpace rs) => { map.SetRegister(0x20, 0x01); v = (int)map.BitFields[n].Value; return true; };
                // 0x05 sets bits 0 and 2 of IRQ, which are RAW and FLAG.
                map.SetRegister(0x20, 0x05);
                panel.UpdatePanel();
                Assert.Equal("1", Find(panel, "THERMSHDN_FLAG").Text);

                ((Button)Find(panel, "THERMSHDN_CLR")).PerformClick();

                // Clear writes CLR as 1 and then 0, and the FLAG read that follows shows 0.
                Assert.Equal(new[] { ("THERMSHDN_CLR", 1), ("THERMSHDN_CLR", 0) }, written);
                Assert.Equal("0", Find(panel, "THERMSHDN_FLAG").Text);
            }
        }

        [Fact]
        public void InterruptPanelShowsFreshlyReadValues()
        {
            RegMap map = NewDUTMap();
            using (var panel = ShowPanel())
            {
                // As Read All does: the map takes the device values, then the panel is redrawn.
                map.SetRegister(0x20, 0x03);
                map.SetRegister(0x21, 0x01);
                panel.UpdatePanel();
                Assert.Equal(new[] { "1", "1", "0" }, new[] { "_RAW", "_STATE", "_FLAG" }.Select(x => Find(panel, "THERMSHDN" + x).Text));
                Assert.True(((CheckBox)Find(panel, "THERMSHDN_EN")).Checked);
            }
        }

        [Fact]
        public void InterruptReadThroughGUIShowsValuesJustReadFromBoard()
        {
            ((Dictionary<RegisterSpace, RegMap>)EVKitGUI.RegMaps).Clear();
            Environment.SetEnvironmentVariable("EVKIT_STUB_BOARD", "none");
            try
            {
                using (var gui = new EVKitGUI { SupportsI2C = false, SupportsSoundWire = true, UseCustomerFacingNames = false })
                {
                    gui.AddPDPXMLFile(Map, RegisterSpace.DUT);
                    var panel = new InterruptRawStateFlagEnClrForm(new Dictionary<string, string> { { "THERMSHDN", "Thermal shutdown" } });
                    // The panel's events are hooked to the window, so its Read button reads
                    // through commManager.
                    gui.SetupInterruptStatus(panel);
                    var board = (CommManager.CommManager)typeof(EVKitGUI).GetField("commManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gui);
                    // 0x05 goes onto the board only, so the 1, 0, 1 shown after Read must come
                    // from a board read.
                    board.WriteRegister(RegisterSpace.DUT, 0x20, 0x05);

                    var read = panel.Controls.OfType<Button>().Single(x => x.Text == "Read");
                    // OnClick is invoked directly because the panel is never shown.
                    typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(read, new object[] { EventArgs.Empty });

                    Assert.Equal(new[] { "1", "0", "1" }, new[] { "_RAW", "_STATE", "_FLAG" }.Select(x => Find(panel, "THERMSHDN" + x).Text));
                }
            }
            finally { Environment.SetEnvironmentVariable("EVKIT_STUB_BOARD", null); }
        }
    }
}
