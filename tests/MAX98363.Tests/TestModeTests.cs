/*
 * Checks the hidden test-mode features and the file menu jobs of the main window. Each test starts
 * the program through ProgramWindow, opens features with keyboard shortcuts sent to ProcessCmdKey,
 * and clicks menu handlers by name. Each file dialog is answered by a timer queued just before the
 * click that opens it. Output goes to GUID-named temp folders, which are deleted after each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVKitGUILibrary;
using RegisterMapTypes;
using Xunit;

public class TestModeTests
{
    /// <summary>
    /// Calls the window's protected ProcessCmdKey directly with an empty Message, so the shortcut
    /// is handled as a key press reaching the form would be.
    /// </summary>
    static void Press(EVKitGUI gui, Keys keys) =>
        typeof(EVKitGUI).GetMethod("ProcessCmdKey", ProgramWindow.Private).Invoke(gui, new object[] { new Message(), keys });

    static string[] Tabs(EVKitGUI gui) => gui.Field<TabControl>("welrevexTabControlMain").TabPages.Cast<TabPage>().Select(x => x.Text).ToArray();

    static bool Yellow(EVKitGUI gui)
    {
        // Samples one pixel of the test-mode state picture; red more than 64 above blue counts as
        // yellow, so (255, 200, 0) passes and (0, 128, 255) fails.
        Color c = ((Bitmap)gui.pictureBoxDevTestModeState.Image).GetPixel(7, 7);
        return c.R > c.B + 64;
    }

    /// <summary>
    /// Answers the next file dialog as a user does: types the path and presses Save or Open.
    /// </summary>
    static void Answer(string path)
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Polls every 100 ms until a visible modal dialog is up, then stops itself; the name
            // box is the first ComboBox of exactly that type with DropDown style, and the first
            // button titled Save or Open is clicked.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
            if (dialog == null)
                return;
            timer.Dispose();
            dialog.All().OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.All().OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open").PerformClick();
        };
        timer.Start();
    }

    /// <summary>
    /// A fresh GUID-named folder under the temp path, so runs don't share files.
    /// </summary>
    static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    [Fact]
    public void CtrlShiftTShowsTestModeWhoseButtonsEnterAndLeaveDeviceTestMode()
    {
        ProgramWindow.Run(gui =>
        {
            Press(gui, Keys.Control | Keys.Shift | Keys.T);
            // Ctrl+Shift+T inserts three test tabs between the register tabs and the log.
            Assert.Equal(new[] { "Block Diagram", "Control Registers", "SoundWire Registers", "Test Registers", "AUDINT Registers", "SW Master Registers", "Communication Log" }, Tabs(gui));
            // The window's own per-device-address test-mode flags, so the later asserts see its
            // changes.
            var inTestMode = gui.Field<Dictionary<byte, bool>>("DevAddr_to_TestMode");

            ProgramWindow.Click(gui, "welrevexButtonEnterTestMode_Click");
            Assert.True(inTestMode[0x00] && Yellow(gui));
            // Entering test mode logs two writes to 0x21FF, 0x54 then 0x4D; the pattern allows one
            // non-space token between them.
            Assert.Matches(@"Write DUT Dev 0x00 Reg 0x21FF = 0x54\s+\S+\s+Write DUT Dev 0x00 Reg 0x21FF = 0x4D\s", gui.Field<RichTextBox>("richTextBoxLog").Text);
            ProgramWindow.Click(gui, "welrevexButtonExitTestMode_Click");
            Assert.False(inTestMode[0x00] || Yellow(gui));

            gui.Field<CommManager.CommManager>("commManager").AUDINT4.DutSWWriteRegisters(0x00, 0x21FD, new byte[] { 0x4A, 0x30 });
            ProgramWindow.Click(gui, "readDevIDToolStripMenuItem_Click");
            // Two bytes written from 0x21FD put 0x30 at 0x21FE, and reading the device ID copies
            // it into the DUT map.
            Assert.Equal(0x30, EVKitGUI.DUTRegMap.Registers[0x21FE].Value);

            ProgramWindow.Click(gui, "welrevexButtonHideTest_Click");
            Assert.Equal(new[] { "Block Diagram", "Control Registers", "SoundWire Registers", "Communication Log" }, Tabs(gui));
        });
    }

    [Fact]
    public void HelpLinkWithoutBrowserShowsItsAddressAndReleaseNotesInTestModeShowTheRevisionHistory()
    {
        // Runs with the program as entry assembly, since these menu items read files embedded in
        // it.
        ProgramWindow.RunAsEntryAssembly(gui =>
        {
            Press(gui, Keys.Control | Keys.Shift | Keys.T);
            // This machine has no web browser; the message box is read and closed as soon as it shows.
            var shown = new List<string>();
            var closer = new Timer { Interval = 50 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x =>
            {
                // Before each modal box is closed, its private string fields are collected; the
                // message text is read from them.
                shown.AddRange(x.GetType().GetFields(ProgramWindow.Private).Select(f => f.GetValue(x)).OfType<string>());
                x.Close();
            });
            closer.Start();
            ProgramWindow.Click(gui, "jIRAToolStripMenuItem_Click");
            closer.Dispose();
            // The message ends with a newline and the address that a browser would have opened.
            Assert.Contains(shown, x => x.EndsWith(Environment.NewLine + "https://tracker.example/browse/EVKSW-461"));

            ProgramWindow.Click(gui, "revisionHistoryToolStripMenuItem_Click");
            // Single() fails if no notes window is open, or more than one.
            var notes = Application.OpenForms.OfType<ReleaseNotesForm>().Single();
            Assert.StartsWith("MAX98363 EV Kit Software - Revision History", notes.All().OfType<RichTextBox>().Single().Text);
            notes.Close();
        });
    }

    [Fact]
    public void ExportWritesTheRegisterMapOfTheShownRevision()
    {
        string file = Path.Combine(NewDir(), "map.xml");
        ProgramWindow.Run(gui =>
        {
            Answer(file);
            ProgramWindow.Click(gui, "exportIPXACTXMLToRegMapFileToolStripMenuItem_Click");
        });
        var resources = typeof(MAX98363.AMPForm).Assembly.GetType("MAX98363.Properties.Resources");
        // The exported file must equal, character for character, the register map text kept as a
        // program resource.
        Assert.Equal(resources.GetProperty("HZ30_ipxact_6_24_22", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), File.ReadAllText(file));
        Directory.Delete(Path.GetDirectoryName(file), true);
    }

    // Registers with fields: address, name, POR, and each field's place, access and POR.
    static IEnumerable<string> Fields(RegMap map) => map.Registers.Values.Where(r => r.BitFields.Any()).OrderBy(r => r.Address).Select(r =>
        $"{r.Address:X4} {r.Name} {r.ResetValue:X2}: " + string.Join(", ", r.BitFields.Select(f => $"{f.Name} {f.Offset} {f.Width} {f.AccessType} {f.ResetValue:X}")));

    [Fact]
    public void BitFieldTableConvertsBackToTheSameFields()
    {
        string dir = NewDir();
        // Points the desktop folder at the temp folder for the program's output; cleared again in
        // the finally block even if the test fails.
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", dir);
        try
        {
            ProgramWindow.Run(gui =>
            {
                Press(gui, Keys.Control | Keys.Shift | Keys.D);
                Answer(Path.Combine(dir, "table.csv"));
                ProgramWindow.Click(gui, "generateBFTableToolStripMenuItem_Click");
                // Each menu item opens one file dialog, so an answer is queued right before each
                // click; both answers name the same table.csv, which is written and then read
                // back.
                Answer(Path.Combine(dir, "table.csv"));
                ProgramWindow.Click(gui, "convertBFTableToRegMapFileToolStripMenuItem_Click");
                var converted = new RegMap(File.ReadAllText(Path.Combine(dir, "Converted_BFTableFiles", "table.xml")), false);
                // Fields leaves out registers without fields, so only registers that carry fields
                // must match, with their names, places, access and reset values.
                Assert.Equal(Fields(EVKitGUI.DUTRegMap), Fields(converted));
            });
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SavingOverAFileThatAnotherProgramHoldsReportsTheError()
    {
        string file = Path.Combine(NewDir(), "held.98363");
        // An empty file exists before saving, so the save dialog asks whether to overwrite it.
        File.WriteAllText(file, "");
        ProgramWindow.Run(gui =>
        {
            // The stream is opened read-only and shares only reading, so the program can't open
            // the file for writing while it lives.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Answer(file);
                // The file exists, so the dialog asks before overwriting it.
                var overwrite = new Timer { Interval = 100 };
                // Clicks the first visible OK button in any open form, which answers the overwrite
                // question.
                overwrite.Tick += (s, e) => Application.OpenForms.Cast<Form>().SelectMany(x => x.All()).OfType<Button>().FirstOrDefault(x => x.Text == "OK" && x.Visible)?.PerformClick();
                overwrite.Start();
                ProgramWindow.Click(gui, "saveSettingsToolStripMenuItem_Click");
                overwrite.Dispose();
            }
            // The failure is reported in the first status strip item rather than thrown.
            Assert.StartsWith("Error Saving File", gui.welrevexStatusStrip1.Items[0].Text);
        });
        Directory.Delete(Path.GetDirectoryName(file), true);
    }

    [Fact]
    public void ResetMenuItemShowsOnlyOnceAResetBitFieldIsSet()
    {
        ProgramWindow.Run(gui =>
        {
            var reset = gui.Field<ToolStripMenuItem>("resetToolStripMenuItem");
            Assert.False(reset.Available);
            gui.RSTBitName = "ForceReset";
            // The menu item's Available follows RSTBitName: hidden while it is unset, shown once a
            // name is assigned.
            Assert.True(reset.Available);
        });
    }
}
