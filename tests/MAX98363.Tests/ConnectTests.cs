/*
 * Runs the whole main window through ProgramWindow.Run and presses its event handlers by name with
 * Do. Board state is set and read directly on the board object returned by gui.Board(). The
 * window's side is read from the static RegMaps, private fields, the log box, and the first four
 * status-strip texts joined with "|". Environment variables set before Run choose what is found:
 * EVKIT_STUB_BOARD set to none starts without a board, and EVKIT_STUB_DUTS lists the device
 * numbers. Each variable is cleared in finally.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using Xunit;

/// <summary>
/// Connecting to the board and reading and writing the chip through the main window's own
/// handlers, checked on the stand-in board's memory.
/// </summary>
public class ConnectTests
{
    private static global::CommManager.CommManager Comm(EVKitGUI gui) => gui.Field<global::CommManager.CommManager>("commManager");

    /// <summary>
    /// Reads the window's copy of a register from the static map, not from the board.
    /// </summary>
    private static byte Map(int address, RegisterSpace space = RegisterSpace.DUT) => EVKitGUI.RegMaps[space].Registers[address].Value;

    /// <summary>
    /// Writes straight into the board's DUT memory at device 0x00, without going through the window
    /// or its map.
    /// </summary>
    private static void SetDut(EVKitGUI gui, int address, byte value) => gui.Board().DutSWWriteRegisters(0x00, (ushort)address, new[] { value });

    /// <summary>A chip of another revision: the stand-in keeps the REVID register read-only.</summary>
    private static void SetRevId(EVKitGUI gui, byte value) =>
        ((System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, byte>>)typeof(AUDINTStubs.StubBoard)
            .GetField("memory", ProgramWindow.Private).GetValue(gui.Board()))["SW:0"][0x21FF] = value;

    private static void Do(EVKitGUI gui, string handler) => ProgramWindow.Click(gui, handler);

    /// <summary>
    /// Without a board this gives "Interface Not Found|EV System Not Ready|Interface
    /// Disconnected|", where the fourth item is empty. After a connect the fourth item carries the
    /// RevID.
    /// </summary>
    private static string Strip(EVKitGUI gui) => string.Join("|", gui.welrevexStatusStrip1.Items.Cast<ToolStripItem>().Take(4).Select(x => x.Text));

    private static string Log(EVKitGUI gui) => gui.Field<RichTextBox>("richTextBoxLog").Text;

    /// <summary>
    /// Samples the pixel at (x, x) on the diagonal and applies test to its colour.
    /// </summary>
    private static bool Tinted(Image image, int x, Func<Color, bool> test) => test(((Bitmap)image).GetPixel(x, x));

    private static void AssertDemoMode(EVKitGUI gui)
    {
        Assert.True(gui.Field<Label>("labelDemo").Visible);
        Assert.False(gui.Field<Control>("buttonReadAll").Enabled || gui.Field<Control>("buttonWriteAll").Enabled);
        Assert.Equal("Connect", gui.Field<Control>("buttonConnect").Text);
    }

    private static void AssertConnected(EVKitGUI gui)
    {
        // Connected means the status shows the AUDINT4 board and its firmware, and the device box
        // lists and selects 0x00 alone.
        Assert.Contains("|EV System Ready|Audio Interface 4, (FW Ver 2.3)|", Strip(gui));
        Assert.Equal(new[] { "0x00" }, gui.comboBoxActiveDeviceAddress.Items.Cast<string>());
        Assert.Equal("0x00", gui.comboBoxActiveDeviceAddress.SelectedItem);
        Assert.False(gui.Field<Label>("labelDemo").Visible);
    }

    private static void WithoutBoard(Action<EVKitGUI> body)
    {
        Environment.SetEnvironmentVariable("EVKIT_STUB_BOARD", "none");
        try { ProgramWindow.Run(body); }
        finally { Environment.SetEnvironmentVariable("EVKIT_STUB_BOARD", null); }
    }

    [Fact]
    public void StartAndConnectFindTheBoardAndDutAndReadRevIdAndDevId()
    {
        ProgramWindow.Run(gui =>
        {
            AssertConnected(gui);
            Assert.EndsWith("RevID (0x00)", Strip(gui));
            // At start-up the window has already read 0x21FD to 0x21FF, all zero on a fresh board.
            Assert.Equal(new byte[3], new[] { 0x21FD, 0x21FE, 0x21FF }.Select(x => Map(x)));   // as on the chip
            Do(gui, "buttonConnect_Click");
            AssertDemoMode(gui);
            // While in demo mode the RevID becomes 0x42 and 0x21FE becomes 0x31, and reconnecting
            // through the menu must read both into the map.
            SetRevId(gui, 0x42);
            SetDut(gui, 0x21FE, 0x31);
            Do(gui, "connectToolStripMenuItem_Click");
            AssertConnected(gui);
            Assert.EndsWith("RevID (0x42)", Strip(gui));
            Assert.Equal(new byte[] { 0x42, 0x31 }, new[] { Map(0x21FF), Map(0x21FE) });
            Do(gui, "disconnectToolStripMenuItem_Click");
            AssertDemoMode(gui);
            // The button toggles: it disconnected when connected, and from demo mode it connects
            // again.
            Do(gui, "buttonConnect_Click");
            AssertConnected(gui);
        });
    }

    [Fact]
    public void WithoutBoardInterfaceNotFoundAndDemoMode()
    {
        WithoutBoard(gui =>
        {
            Assert.Equal("Interface Not Found|EV System Not Ready|Interface Disconnected|", Strip(gui));
            AssertDemoMode(gui);
            Do(gui, "buttonConnect_Click");
            Assert.StartsWith("Interface Not Found|", Strip(gui));
            AssertDemoMode(gui);

            // GUI test mode (Ctrl+Shift+T) enables Write All in demo mode, where no device is selected.
            gui.ShowGUITestMode();
            // The hide handler runs in finally, so test mode is turned off even if Write All
            // throws.
            try { Do(gui, "buttonWriteAll_Click"); }
            finally { Do(gui, "welrevexButtonHideTest_Click"); }
            Assert.StartsWith("Write All Successful|", Strip(gui));
        });
    }

    [Fact]
    public void BoardAttachedOrRemovedWhileRunningConnectsOrDrops()
    {
        WithoutBoard(gui =>
        {
            // Attaching the board while the window runs connects without user action, and the
            // enable button then reaches register 0x181 of device 0x00.
            gui.Board().SetBoardAttached(true);
            AssertConnected(gui);
            Do(gui, "buttonSWEN1_Click");
            Assert.Equal(1, gui.Dut(0x181));
            gui.Board().SetBoardAttached(false);
            Assert.StartsWith("Interface Not Found|", Strip(gui));
            AssertDemoMode(gui);
        });
    }

    [Fact]
    public void InterfaceSelectionSelectsABoardAndDeviceBoxSelectsTheDevice()
    {
        ProgramWindow.Run(gui =>
        {
            var ai2 = Comm(gui).AUDINT2;
            ai2.SetBoardAttached(true);
            var boards = gui.Field<ToolStripMenuItem>("interfaceSelectionToolStripMenuItem").DropDownItems.Cast<ToolStripMenuItem>().ToList();
            // With AUDINT2 attached as well, the menu lists both boards and AUDINT4 stays checked.
            Assert.Equal(new[] { "AUDINT2, S/N:AUDINT2-0001", "AUDINT4, S/N:AUDINT4-0001" }, boards.Select(x => x.Text));
            Assert.True(boards[1].Checked);
            boards[0].PerformClick();
            Do(gui, "buttonSWEN1_Click");
            byte[] b = new byte[1];
            ai2.DutSWReadRegisters(0x00, 0x181, 1, ref b);
            // The enable write went to AUDINT2, so AUDINT2 holds 1 while gui.Dut still reads 0.
            Assert.Equal(new byte[] { 1, 0 }, new[] { b[0], gui.Dut(0x181) });

            boards[1].PerformClick();
            Do(gui, "buttonConnect_Click");   // demo mode lists every valid device number
            gui.comboBoxActiveDeviceAddress.SelectedItem = "0x03";
            Do(gui, "buttonSWEN1_Click");
            // Nothing answers at device 0x03, so the write is logged with Comm Error and 0x181
            // keeps 0.
            Assert.Contains("Write DUT Dev 0x03 Reg 0x0181 = 0x01  (Comm Error)", Log(gui));
            Assert.Equal(0, gui.Dut(0x181));
            gui.comboBoxActiveDeviceAddress.SelectedItem = "0x00";
            Do(gui, "buttonSWEN1_Click");
            Assert.Equal(1, gui.Dut(0x181));
        });
    }

    [Fact]
    public void ReadRevIdReadsAndShowsIt()
    {
        ProgramWindow.Run(gui =>
        {
            SetRevId(gui, 0x43);
            Do(gui, "readRevIDToolStripMenuItem_Click");
            Assert.EndsWith("RevID (0x43)", Strip(gui));
            // Read RevID puts the board's value both in the status strip and in the map.
            Assert.Equal(0x43, Map(0x21FF));
        });
    }

    [Fact]
    public void ReadAllFillsMapsTabsDiagramAndInterruptPanel()
    {
        ProgramWindow.Run(gui =>
        {
            SetDut(gui, 0x2001, 0x01);   // CLK_ERR_RAW
            SetDut(gui, 0x2004, 0x01);   // CLK_ERR_EN
            SetDut(gui, 0x2010, 0x30);
            // SW_EN goes into FPGA memory at 0x00 and 0x05 into SW master 0x121, so Read All must
            // fetch all three spaces.
            gui.Board().FPGAWriteRegisters(0x00, new byte[] { 0x01 });   // SW_EN
            gui.Board().SWMasterWriteRegisters(0x121, new byte[] { 0x05 });
            Do(gui, "buttonReadAll_Click");
            Assert.Equal(new byte[] { 0x30, 0x01, 0x05 }, new[] { Map(0x2010), Map(0x00, RegisterSpace.AUDINT), Map(0x121, RegisterSpace.SWMaster) });
            // The first register tab's grid must show the newly read 0x2010 value.
            var tab = gui.Field<System.Collections.Generic.List<RegisterMapForm>>("registerMapForms")[0].All().OfType<DataGridView>().Single();
            Assert.Contains(tab.Rows.Cast<DataGridViewRow>(), x => (string)x.Cells[0].Value == "0x2010" && (string)x.Cells[2].Value == "0x30");
            var diagram = (MAX98363.BlockDiagramHZ30)gui.Field<BlockDiagramForm>("blockDiagramForm");
            // At pixel (1, 1), blue must exceed red by more than 50.
            Assert.True(Tinted(diagram.pictureBoxSWMstr.Image, 1, c => c.B > c.R + 50));   // SoundWire manager shown enabled
            var panel = gui.Field<StatusForm>("interruptStatusForm").All().ToList();
            Assert.Equal("1", panel.Single(x => x.Name == "CLK_ERR_RAW").Text);
            var en = (CheckBox)panel.Single(x => x.Name == "CLK_ERR_EN");
            Assert.True(en.Checked && en.Enabled);

            SetDut(gui, 0x2010, 0x31);
            // The menu item must read the board just as the button does.
            Do(gui, "readAllToolStripMenuItem_Click");
            Assert.Equal(0x31, Map(0x2010));
        });
    }

    [Fact]
    public void WriteAllWritesTheMapsButSkipsWhatTheCodeSkips()
    {
        ProgramWindow.Run(gui =>
        {
            // Spk_Vol, then batch-skip, test, OTP, DEVID and REVID registers.
            int[] dut = { 0x2010, 0x0044, 0x0060, 0x2110, 0x21A0, 0x21FE, 0x21FF };
            foreach (int address in dut)
                EVKitGUI.DUTRegMap.SetRegister(address, 0x22);
            var swm = EVKitGUI.RegMaps[RegisterSpace.SWMaster];
            swm.SetRegister(0x121, 0x05);
            swm.SetRegister(0x105, 0x05);   // ADDR_LB, skipped in batch writes
            swm.SetRegister(0x120, 0x01);   // DP1_EN_CH1_B0, a write condition of the space
            // The board's 0x120 starts at 1 like the map, so the log below can show it written 0
            // and then 1 again.
            gui.Board().SWMasterWriteRegisters(0x120, new byte[] { 0x01 });
            EVKitGUI.RegMaps[RegisterSpace.AUDINT].SetRegister(0x00, 0x01);
            // Clearing the log first leaves only Write All's lines for the order check.
            gui.Field<RichTextBox>("richTextBoxLog").Clear();
            Do(gui, "writeAllToolStripMenuItem_Click");

            // Only Spk_Vol reaches the board; each skipped DUT register stays 0.
            Assert.Equal(new byte[] { 0x22, 0, 0, 0, 0, 0, 0 }, dut.Select(x => gui.Dut(x)));
            // 0x120 ends at 1, 0x121 receives 0x05, the skipped 0x105 stays 0, and SW_EN reaches
            // FPGA memory.
            Assert.Equal(new byte[] { 0x01, 0x05, 0x00, 0x01 }, new[] { gui.Swm(0x120), gui.Swm(0x121), gui.Swm(0x105), gui.Fpga(0x00) });
            // DP1 enable off around the SW master writes, then put back.
            string log = Log(gui);
            int off = log.IndexOf("Write SWMaster Dev 0x00 Reg 0x0120 = 0x00"), data = log.IndexOf("Reg 0x0121 = 0x05"), back = log.LastIndexOf("Reg 0x0120 = 0x01");
            // The order must be 0x120 written 0, then 0x121, then the last write of 0x120 as 1.
            Assert.True(off >= 0 && off < data && data < back, log);
            Assert.StartsWith("Write All Successful|", Strip(gui));
        });
    }

    [Fact]
    public void EnButtonsWriteTheEnableAndThePictureFollows()
    {
        ProgramWindow.Run(gui =>
        {
            Do(gui, "buttonSWEN1_Click");
            Assert.Equal(1, gui.Dut(0x181));
            // At pixel (7, 7), green exceeds red by more than 50 while 0x181 is 1, and no longer
            // once it is 0.
            Assert.True(Tinted(gui.pictureEN.Image, 7, c => c.G > c.R + 50));
            Do(gui, "buttonSWEN0_Click");
            Assert.Equal(0, gui.Dut(0x181));
            Assert.False(Tinted(gui.pictureEN.Image, 7, c => c.G > c.R + 50));
        });
    }

    [Fact]
    public void GroupWriteSendsAnEditToEveryDeviceOfTheGroupAndNoOther()
    {
        Environment.SetEnvironmentVariable("EVKIT_STUB_DUTS", "0x00,0x03,0x09");
        try
        {
            ProgramWindow.Run(gui =>
            {
                // All three listed devices appear in the device box, in the order given.
                Assert.Equal(new[] { "0x00", "0x03", "0x09" }, gui.comboBoxActiveDeviceAddress.Items.Cast<string>());
                // The Group Write Mode dialog is answered as a user does: enable, tick 0x00 and 0x03, OK.
                var answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<GroupWriteModeForm>().FirstOrDefault(x => x.Visible);
                    if (dialog == null)
                        return;
                    answer.Dispose();
                    // The dialog has one check box, for enabling, and a three-item device list.
                    // Items 0 and 1 are ticked and item 2 is left off.
                    dialog.All().OfType<CheckBox>().Single().Checked = true;
                    var devices = dialog.All().OfType<CheckedListBox>().Single();
                    for (int i = 0; i < 3; i++)
                        devices.SetItemChecked(i, i < 2);
                    dialog.All().OfType<Button>().Single(x => x.Text == "OK").PerformClick();
                };
                answer.Start();
                // The menu handler does not return until the timer has clicked OK.
                Do(gui, "groupWriteModeModeToolStripMenuItem_Click");
                Do(gui, "buttonSWEN1_Click");
                // Device 0x09 was left out of the group, so its 0x181 stays 0.
                Assert.Equal(new byte[] { 1, 1, 0 }, new byte[] { 0x00, 0x03, 0x09 }.Select(d => gui.Dut(0x181, d)));
            });
        }
        finally { Environment.SetEnvironmentVariable("EVKIT_STUB_DUTS", null); }
    }

    [Fact]
    public void LogShowsAccessesReadsTypedAddressAndClears()
    {
        ProgramWindow.Run(gui =>
        {
            // The start-up connect has already logged a read of 0x2010; "Read" is followed by two
            // spaces.
            Assert.Contains("Read  DUT Dev 0x00 Reg 0x2010 = 0x00", Log(gui));
            var box = gui.Field<TextBox>("textBoxRegAddr");
            SetDut(gui, 0x2011, 0x5A);
            box.Text = "0x2011";
            Do(gui, "welrevexButtonRead_Click");
            // A typed address accepts the 0x prefix, and the log line shows the board's value.
            Assert.EndsWith("Read  DUT Dev 0x00 Reg 0x2011 = 0x5A", Log(gui).TrimEnd());

            box.Text = "zz";
            // The invalid entry message box is closed as soon as it shows.
            var closer = new Timer { Interval = 50 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x => x.Close());
            closer.Start();
            Do(gui, "welrevexButtonRead_Click");
            closer.Dispose();
            // After the message box closes, the invalid entry is replaced by "0x".
            Assert.Equal("0x", box.Text);

            Do(gui, "welrevexButtonClearCommLog_Click");
            // The clear handler empties the log box.
            Assert.Equal("", Log(gui));
        });
    }
}
