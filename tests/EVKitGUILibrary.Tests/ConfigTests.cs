/*
 * Checks that a saved configuration survives a write and parse through ConfigTranslator, and that
 * loading it puts register values back unless the RevID check blocks the load. The first fact
 * round-trips a ConfigData in memory and then gives the parser streams it must refuse. The second
 * builds an EVKitGUI with a three-register DUT map, connects through its private DUT_Connect,
 * saves with gatherSaveData, and overwrites the values. It then loads through loadConfigData, and
 * finally through the Load Settings menu handler, whose dialog a timer answers. Private members
 * are reached by reflection, so renaming one breaks these tests at run time, not at compile time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CommManager;
using EVKitGUILibrary;
using RegisterMapTypes;
using Xunit;

public class ConfigTests
{
    /// <summary>
    /// These flags reach EVKitGUI's private instance fields and methods by reflection.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// A SPIRIT-schema component with three one-byte registers built by EVKitGUITests.Reg. The
    /// second fact passes 0x2110, TST, as a test register.
    /// </summary>
    static readonly string DutMap =
        "<?xml version=\"1.0\" encoding=\"utf-8\"?><spirit:component xmlns:spirit=\"http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009\">" +
        "<spirit:vendor>evkit</spirit:vendor><spirit:library>regmap</spirit:library><spirit:name>T</spirit:name><spirit:version>1.0</spirit:version>" +
        "<spirit:memoryMaps><spirit:memoryMap><spirit:name>T</spirit:name><spirit:addressBlock><spirit:name>B</spirit:name><spirit:baseAddress>0x0</spirit:baseAddress>" +
        EVKitGUITests.Reg("VOL", 0x2010) + EVKitGUITests.Reg("CFG", 0x2011) + EVKitGUITests.Reg("TST", 0x2110) +
        "</spirit:addressBlock></spirit:memoryMap></spirit:memoryMaps></spirit:component>";

    [Fact]
    public void ConfigFileRoundTripsAndRejectsOtherStreams()
    {
        // The constructor argument is the GUI version written into the file, and it must come back
        // unchanged.
        var data = new ConfigData("1.2.3.4");
        data.AddAUDINTRegisters(new List<(int, byte)> { (0x10, 0x01) });
        data.AddSWMstRegisters(new List<(int, byte)> { (0x40, 0xA5) });
        // Device 0x00 has one test register and device 0x01 has none, which is why the parsed
        // counts must be 1 then 0.
        data.AddDevice(0x00, 0x41, new List<(int, byte)> { (0x2010, 0x3F), (0x2011, 0x80) }, new List<(int, byte)> { (0x2110, 0x07) });
        data.AddDevice(0x01, 0x42, new List<(int, byte)> { (0x2010, 0xFF) }, new List<(int, byte)>());
        var ct = new ConfigTranslator();
        var file = new MemoryStream();
        // ToArray below copies the whole buffer whatever the stream position, so each parse starts
        // on a fresh stream at position 0.
        Assert.True(ct.WriteConfigFile(file, data));

        Assert.True(ct.ParseConfigFile(new MemoryStream(file.ToArray()), out ConfigData back));
        Assert.Equal("1.2.3.4", back.GUIVersion);
        Assert.Equal(data.AUDINTRegisters, back.AUDINTRegisters);
        Assert.Equal(data.SWMstRegisters, back.SWMstRegisters);
        // Devices compare by address and RevID, and their registers compare in order, with
        // non-test registers followed by test registers for each device.
        Assert.Equal(data.Devices.Select(d => (d.DevAddress, d.RevID)), back.Devices.Select(d => (d.DevAddress, d.RevID)));
        Assert.Equal(data.Devices.SelectMany(d => d.NonTestRegisters.Concat(d.TestRegisters)), back.Devices.SelectMany(d => d.NonTestRegisters.Concat(d.TestRegisters)));
        Assert.Equal(new[] { 1, 0 }, back.Devices.Select(d => d.TestRegisters.Count));

        // A null stream, empty text, non-XML text, a different root element and an EVKitConfig
        // whose Device has only an address must all make ParseConfigFile return false.
        Assert.False(ct.ParseConfigFile(null, out _));
        foreach (string other in new[] { "", "not a configuration", "<other />", "<EVKitConfig><Device address=\"0x00\" /></EVKitConfig>" })
            Assert.False(ct.ParseConfigFile(new MemoryStream(Encoding.UTF8.GetBytes(other)), out _));
    }

    [Fact]
    public void LoadPutsSavedValuesBackUnlessRevIDIsBlocked()
    {
        ((Dictionary<RegisterSpace, RegMap>)typeof(EVKitGUI).GetField("_RegMaps", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // The register maps and hasEnableBitField are static on EVKitGUI and outlive each window,
        // so they are reset before the window is built. Otherwise maps left by an earlier test
        // would still be in place.
        typeof(EVKitGUI).GetField("hasEnableBitField", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        using (var gui = new EVKitGUI())
        {
            gui.RevIDAddress = 0x21FF;
            gui.SupportsI2C = false;
            gui.SupportsSoundWire = true;
            // Device 0x00 is the only valid address, and it matches the device number used in the
            // board calls below.
            gui.ValidDUTAddresses = new byte[] { 0x00 };
            gui.UseCustomerFacingNames = false;
            // Writing VOL needs CFG_F set, so CFG holds a condition that is not active for CFG itself.
            var resources = new RegMapResources();
            resources.WriteRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition("CFG_F", 1, 0) }, new[] { 0x2010 });
            gui.AddPDPXMLFile(DutMap, RegisterSpace.DUT, resources, new List<int> { 0x2110 });
            // The handler answers with the same map for any RevID, so connecting always gets a map
            // for the device.
            gui.DUTPDPFileNeeded += revID => new List<string> { DutMap };
            typeof(EVKitGUI).GetMethod("DUT_Connect", Private).Invoke(gui, null);

            var board = (CommManager.CommManager)typeof(EVKitGUI).GetField("commManager", Private).GetValue(gui);
            RegMap dut = EVKitGUI.DUTRegMap;
            // These values go into the map only. They are what the saved file must bring back,
            // into the map and onto the board.
            var saved = new Dictionary<int, byte> { { 0x2010, 0x3F }, { 0x2011, 0x81 }, { 0x2110, 0x07 } };
            foreach (var r in saved)
                dut.SetRegister(r.Key, r.Value);
            // gatherSaveData hands back its ConfigData through its first, out, parameter, which
            // Invoke writes back into args[0].
            var args = new object[] { null, true };
            typeof(EVKitGUI).GetMethod("gatherSaveData", Private).Invoke(gui, args);
            var file = new MemoryStream();
            new ConfigTranslator().WriteConfigFile(file, (ConfigData)args[0]);

            // Map and board are both overwritten with 0x11, so a load that changes nothing can be
            // told apart from one that restores.
            foreach (int address in saved.Keys)
            {
                dut.SetRegister(address, 0x11);
                board.WriteRegister(RegisterSpace.DUT, address, 0x11, 0x00);
            }
            Assert.True(new ConfigTranslator().ParseConfigFile(new MemoryStream(file.ToArray()), out ConfigData data));
            ConfigData.DeviceData device = data.Devices.Single();
            var otherRevID = new ConfigData(data.GUIVersion);
            // XOR with the nonzero 0x5A always changes the byte, so this copy's RevID can never
            // match the saved one, while its registers are the same.
            otherRevID.AddDevice(device.DevAddress, (byte)(device.RevID ^ 0x5A), device.NonTestRegisters, device.TestRegisters);
            gui.RevIDMismatchOnConfigLoad = EVKitGUI.RevIDMismatchAction.Block;

            var load = typeof(EVKitGUI).GetMethod("loadConfigData", Private);
            // The mismatching config is loaded first. If it came second, the good load would
            // already have restored the values, and the 0x11 checks could not tell a block from a
            // load.
            foreach (ConfigData config in new[] { otherRevID, data })
            {
                args = new object[] { config, null };
                // loadConfigData returns false in both cases here, so only the out flag read from
                // args[1] shows whether the RevID check blocked the load.
                Assert.False((bool)load.Invoke(gui, args));
                bool blocked = config == otherRevID;
                Assert.Equal(blocked, (bool)args[1]);
                foreach (var r in saved)
                {
                    board.ReadRegister(RegisterSpace.DUT, r.Key, out byte onBoard, 0x00);
                    dut.GetRegister(r.Key, out byte inMap);
                    // After the blocked load everything still reads 0x11. After the good load,
                    // board and map both hold the saved values, test register 0x2110 included.
                    Assert.Equal(blocked ? 0x11 : r.Value, onBoard);
                    Assert.Equal(blocked ? 0x11 : r.Value, inMap);
                }
            }

            // A user file that another program holds open loads when it lets others read it, and is reported when locked.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file.ToArray());
            // Holding the file with FileShare.Read still lets the loader open it for reading,
            // while FileShare.None makes that open fail, which the status strip reports.
            foreach (FileShare share in new[] { FileShare.Read, FileShare.None })
            {
                using (new FileStream(path, FileMode.Open, FileAccess.Read, share))
                {
                    // The menu handler does not return while its dialog is open, so a WinForms
                    // timer on this thread polls every 50 ms for the visible LoadConfigForm. It
                    // fills in the form as a user would and confirms with OK, disposing itself
                    // first so it acts only once.
                    var answer = new System.Windows.Forms.Timer { Interval = 50 };
                    answer.Tick += (s, e) =>
                    {
                        LoadConfigForm form = System.Windows.Forms.Application.OpenForms.OfType<LoadConfigForm>().FirstOrDefault(x => x.Visible);
                        if (form == null)
                            return;
                        answer.Dispose();
                        form.fType = LoadConfigForm.FileType.userFile;
                        form.userFileName = path;
                        form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    };
                    answer.Start();
                    typeof(EVKitGUI).GetMethod("loadSettingsToolStripMenuItem_Click", Private).Invoke(gui, new object[] { gui, System.EventArgs.Empty });
                }
                // The message in the first status item tells the two cases apart.
                Assert.Equal(share == FileShare.Read ? "File Load Complete" : "File Access Failed", gui.welrevexStatusStrip1.Items[0].Text);
            }
            // The file is deleted only after both holding streams are closed.
            File.Delete(path);
        }
    }
}
