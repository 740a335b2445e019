/*
 * Drives EVKitGUI with no hardware. NewGUI clears the static register maps, builds the window with
 * EVKIT_STUB_BOARD set only for the construction, and loads a five-register DUT map. Register
 * edits enter through the private RegMap_RegisterChanged handler, as a register tab would send
 * them. Results are checked on the commManager field, the log box and the status strip, reached by
 * reflection through Field. A separate fact checks how Logger buffers and flushes text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using RegisterMapTypes;
using Xunit;

public class EVKitGUITests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Builds one 8-bit register whose single read-write field, named name plus "_F", covers all
    /// eight bits, with the address written as four hex digits, so 0x2010 becomes 0x2010.
    /// ConfigTests builds its map with this helper too.
    /// </summary>
    internal static string Reg(string name, int address) =>
        $"<spirit:register><spirit:name>{name}</spirit:name><spirit:addressOffset>0x{address:X4}</spirit:addressOffset><spirit:size>8</spirit:size>" +
        $"<spirit:field><spirit:name>{name}_F</spirit:name><spirit:bitOffset>0</spirit:bitOffset><spirit:bitWidth>8</spirit:bitWidth><spirit:access>read-write</spirit:access></spirit:field></spirit:register>";

    /// <summary>
    /// G1 and G2 serve as condition registers in the Read All fact, VOL_F is the enable field, and
    /// REVID at 0x21FF serves as both the RevID and the test-mode register.
    /// </summary>
    static readonly string DutMap =
        "<?xml version=\"1.0\" encoding=\"utf-8\"?><spirit:component xmlns:spirit=\"http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009\">" +
        "<spirit:memoryMaps><spirit:memoryMap><spirit:name>T</spirit:name><spirit:addressBlock><spirit:name>B</spirit:name><spirit:baseAddress>0x0</spirit:baseAddress>" +
        Reg("G1", 0x2000) + Reg("G2", 0x2001) + Reg("VOL", 0x2010) + Reg("CFG", 0x2011) + Reg("REVID", 0x21FF) +
        "</spirit:addressBlock></spirit:memoryMap></spirit:memoryMaps></spirit:component>";

    /// <summary>
    /// Builds the window as Program.Main does, with the stand-in boards detached so the virtual
    /// board answers.
    /// </summary>
    static EVKitGUI NewGUI()
    {
        ((Dictionary<RegisterSpace, RegMap>)typeof(EVKitGUI).GetField("_RegMaps", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // The variable is reset in finally, even if construction throws, so it cannot reach later
        // tests.
        Environment.SetEnvironmentVariable("EVKIT_STUB_BOARD", "none");
        try
        {
            var gui = new EVKitGUI();
            gui.RevIDAddress = 0x21FF;
            gui.TestModeRegister = 0x21FF;
            gui.SupportsI2C = false;
            gui.SupportsSoundWire = true;
            gui.ENBitName = "VOL_F";
            gui.UseCustomerFacingNames = false;
            gui.AddPDPXMLFile(DutMap, RegisterSpace.DUT);
            return gui;
        }
        finally { Environment.SetEnvironmentVariable("EVKIT_STUB_BOARD", null); }
    }

    // A register edited in a register tab, as RegisterMapForm reports it.
    static void EditRegister(EVKitGUI gui, int address, byte value) =>
        typeof(EVKitGUI).GetMethod("RegMap_RegisterChanged", Private).Invoke(gui, new object[] { null, new RegisterChangedEventArgs(RegisterSpace.DUT, address, value) });

    /// <summary>
    /// Reads a private instance field of the window and casts it; a wrong name or type throws.
    /// </summary>
    static T Field<T>(EVKitGUI gui, string name) => (T)typeof(EVKitGUI).GetField(name, Private).GetValue(gui);

    [Fact]
    public void LoggerFlushHandsOnOnlyTheNewText()
    {
        var logger = new Logger();
        var flushed = new List<string>();
        logger.LogUpdated += (o, e) => flushed.Add(logger.Log);

        // bufMsg only buffers text. The next logMsg flushes the buffer together with its own text
        // and a newline, so the first LogUpdated sees "ab" plus a newline.
        logger.LogMessage("a", Logger.LogAction.bufMsg);
        Assert.Empty(flushed);
        logger.LogMessage("b", Logger.LogAction.logMsg);
        logger.LogMessage_TimeStamp("c", Logger.LogAction.logMsg);

        Assert.Equal("ab" + Environment.NewLine, flushed[0]);
        // The second flush carries only the new text: an hh:mm:ss.fff time stamp, two spaces, then
        // "c". Log therefore holds the latest flush, not the whole history.
        Assert.Matches(@"^\d\d:\d\d:\d\d\.\d{3}  c\r?\n$", flushed[1]);
    }

    [Fact]
    public void RegisterWriteReachesVirtualBoardAndLogTab()
    {
        using (EVKitGUI gui = NewGUI())
        {
            EditRegister(gui, 0x2010, 0x5A);

            // Read back with no device number given, the value comes from the board's DUT memory,
            // so the edit reached the board as well as the log.
            Field<CommManager.CommManager>(gui, "commManager").ReadRegister(RegisterSpace.DUT, 0x2010, out byte onBoard);
            Assert.Equal(0x5A, onBoard);
            Assert.Contains("Write DUT Dev 0xFF Reg 0x2010 = 0x5A", Field<RichTextBox>(gui, "richTextBoxLog").Text);
        }
    }

    [Fact]
    public void ReadAllReadsEachRegisterUnderItsConditionsAndPutsThemBack()
    {
        using (EVKitGUI gui = NewGUI())
        {
            // VOL is read with G1_F set; CFG, read last, with G1_F and G2_F set.
            EVKitGUI.DUTRegMap.ReadRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition("G1_F", 1, 0) }, new[] { 0x2010, 0x2011 });
            EVKitGUI.DUTRegMap.ReadRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition("G2_F", 1, 0) }, new[] { 0x2011 });
            var board = Field<CommManager.CommManager>(gui, "commManager");
            // Only the board holds 0x5A and the map does not, so finding 0x5A in the map after
            // Read All shows that a board read took place.
            board.WriteRegister(RegisterSpace.DUT, 0x2011, 0x5A);

            typeof(EVKitGUI).GetMethod("buttonReadAll_Click", Private).Invoke(gui, new object[] { gui, EventArgs.Empty });

            Assert.Equal(0x5A, EVKitGUI.DUTRegMap.Registers[0x2011].Value);
            // G1 and G2 start at 0 on the board, so reading 0 here shows that the condition fields
            // set for the reads were written back afterwards.
            foreach (int condition in new[] { 0x2000, 0x2001 })
            {
                board.ReadRegister(RegisterSpace.DUT, condition, out byte onBoard);
                Assert.Equal(0, onBoard);
            }
        }
    }

    [Fact]
    public void TestModeCodeWrittenToTestModeRegisterActivatesTestMode()
    {
        using (EVKitGUI gui = NewGUI())
        {
            var activated = Field<Dictionary<byte, bool>>(gui, "DevAddr_to_TestModeUserActivated");

            // Another register between the two code bytes breaks the sequence.
            EditRegister(gui, 0x21FF, 84);
            EditRegister(gui, 0x2010, 1);
            EditRegister(gui, 0x21FF, 77);
            Assert.False(activated.ContainsKey(0xFF));

            EditRegister(gui, 0x21FF, 84);
            EditRegister(gui, 0x21FF, 77);
            // Two writes in a row to TestModeRegister mark device key 0xFF as activated, and the
            // status strip reports it.
            Assert.True(activated[0xFF]);
            Assert.StartsWith("Test Mode Activated", gui.welrevexStatusStrip1.Items[0].Text);
        }
    }
}
