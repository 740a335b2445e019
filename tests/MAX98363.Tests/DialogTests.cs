/*
 * Drives the MAX98363 block diagram's dialogs the way a user does and checks the effect on the
 * board's registers. Each test starts the program through ProgramWindow.Run and opens a dialog by
 * clicking its block. It then works the dialog's controls through their own protected On… event
 * methods, called by reflection. The test reads the chip, FPGA and SoundWire manager registers to
 * confirm each write. Finally it closes the dialog, runs Read All and reopens it, so the controls
 * must show what was read back from the board.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using EVKitGUILibrary;
using MAX98363;
using WelrevexStyle;
using Xunit;

/// <summary>
/// The block diagram's dialogs, opened by clicking their blocks and driven through their
/// controls' own events, checked on the stand-in board's memory and shown back after Read All.
/// </summary>
public class DialogTests
{
    /// <summary>
    /// Reads the window's private blockDiagramForm field; the cast fails unless the window built a
    /// BlockDiagramHZ30.
    /// </summary>
    private static BlockDiagramHZ30 Diagram(EVKitGUI gui) => (BlockDiagramHZ30)gui.Field<BlockDiagramForm>("blockDiagramForm");

    /// <summary>Raises a control's own event (OnClick, OnKeyDown, ...) as the user's action would.</summary>
    private static void Raise(Control c, string on, EventArgs e = null)
    {
        e = e ?? EventArgs.Empty;
        // The method is matched by the exact runtime type of e, so e must be the EventArgs
        // subclass the On method takes, such as KeyPressEventArgs for OnKeyPress; a null e becomes
        // EventArgs.Empty, which fits the methods that take plain EventArgs.
        c.GetType().GetMethod(on, ProgramWindow.Private, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
    }

    /// <summary>
    /// Looks the control up as a field of the form's runtime type, public or not, so name must be
    /// the field's name, not the control's Text.
    /// </summary>
    private static T C<T>(Form form, string name) where T : Control => (T)form.GetType().GetField(name, ProgramWindow.Private | System.Reflection.BindingFlags.Public).GetValue(form);

    private static void Press(Form form, string name) => Raise(C<Control>(form, name), "OnClick");

    private static void Choose(Form form, string name, object item)
    {
        var combo = C<ComboBox>(form, name);
        // An int picks by position and anything else by matching item, so Choose(..., 64) selects
        // the 65th entry while Choose(..., "6dB") selects by text.
        if (item is int index) combo.SelectedIndex = index; else combo.SelectedItem = item;
        // A user's pick ends with the list closing, and the tests check the dialog's writes only
        // after this event.
        Raise(combo, "OnDropDownClosed");
    }

    private static void Enter(Form form, string name, string text)
    {
        C<TextBox>(form, name).Text = text;
        // Sets the text, then sends a carriage-return key press, as pressing Enter in the box
        // does; the register is checked only after that.
        Raise(C<TextBox>(form, name), "OnKeyPress", new KeyPressEventArgs('\r'));
    }

    /// <summary>Clicks the block, which opens its dialog.</summary>
    private static BlockForm Open(EVKitGUI gui, PictureBox block)
    {
        Raise(block, "OnClick");
        // Open dialogs are kept in the diagram's private dictionary keyed by the block's Tag
        // string, so each block's Tag must name its dialog.
        var dialogs = (Dictionary<string, BlockForm>)typeof(BlockDiagramForm).GetField("dict_FormName_to_FormObject", ProgramWindow.Private).GetValue(Diagram(gui));
        Assert.True(dialogs[(string)block.Tag].Visible);
        return dialogs[(string)block.Tag];
    }

    private static BlockForm ReadAllAndReopen(EVKitGUI gui, BlockForm dialog, PictureBox block)
    {
        // The dialog must be hidden before Read All, so that on reopening its controls show values
        // read from the board, not what the test just set.
        dialog.Close();
        Assert.False(dialog.Visible);
        ProgramWindow.Click(gui, "buttonReadAll_Click");
        return Open(gui, block);
    }

    private static bool Shows(Image image, string picture)
    {
        var expected = (Bitmap)new ResourceManager("MAX98363.ImagesInteractive", typeof(AMPForm).Assembly).GetObject(picture);
        var actual = (Bitmap)image;
        // Compares sizes, then 200 sampled pixels at (7i mod width, 13i mod height) rather than
        // every pixel; for i = 3 on a 100×50 image the sample is (21, 39).
        return actual.Size == expected.Size && Enumerable.Range(0, 200).All(i => actual.GetPixel(i * 7 % actual.Width, i * 13 % actual.Height) == expected.GetPixel(i * 7 % actual.Width, i * 13 % actual.Height));
    }

    [Fact]
    public void AmpDialogSetsGainAndSpeakerMonitorAndWarnsWhileEnabled()
    {
        ProgramWindow.Run(gui =>
        {
            var block = Diagram(gui).pictureBoxSPK;
            var amp = Open(gui, block);
            Choose(amp, "welrevexComboBoxPCMG", "6dB");
            Choose(amp, "welrevexComboBoxSpkMonThresh", 64);
            Choose(amp, "welrevexComboBoxSpkMonDur", "160ms");
            // Each choice writes its own register: "6dB" lands as 3 in 0x2012, index 64 as 64 in
            // 0x2018, and "160ms" as 5 in 0x2019.
            Assert.Equal(3, gui.Dut(0x2012));
            Assert.Equal(64, gui.Dut(0x2018));
            Assert.Equal(5, gui.Dut(0x2019));

            // Speaker monitor enable is locked while the device is enabled: the click only warns.
            int warnings = 0;
            // A warning is a modal message box that blocks the click handler; this timer still
            // ticks from the modal loop, counts each modal form and closes it so the handler
            // returns.
            var closer = new Timer { Interval = 50 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x => { warnings++; x.Close(); });
            closer.Start();
            var enable = C<WelrevexCheckBox>(amp, "welrevexCheckBox1");
            Raise(enable, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Raise(enable, "OnClick");
            // With the device disabled no box appears and 0x2019 goes from 5 to 0x15, so enable is
            // bit 4, sharing the register with the duration.
            Assert.Equal(0, warnings);
            Assert.Equal(0x15, gui.Dut(0x2019));
            // Once the device is enabled, the same mouse-down shows exactly one warning instead of
            // toggling.
            ProgramWindow.Click(gui, "buttonSWEN1_Click");
            Raise(enable, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // Disposed here so the timer can't close other modal forms later in the test.
            closer.Dispose();
            Assert.Equal(1, warnings);
            // The device is disabled again before Read All.
            ProgramWindow.Click(gui, "buttonSWEN0_Click");

            amp = ReadAllAndReopen(gui, amp, block);
            // Read back, index 64 shows as "50.00% FS of VDD", the text of that combo entry.
            Assert.Equal(new[] { "6dB", "50.00% FS of VDD", "160ms" }, new[] { "welrevexComboBoxPCMG", "welrevexComboBoxSpkMonThresh", "welrevexComboBoxSpkMonDur" }.Select(x => C<ComboBox>(amp, x).Text));
            Assert.True(enable.Checked);
            amp.Close();
        });
    }

    [Fact]
    public void VolumeDialogSetsVolumeWithMuteAtTheLeftEndAndRampBypass()
    {
        ProgramWindow.Run(gui =>
        {
            var block = Diagram(gui).pictureBoxVolume;
            var vol = Open(gui, block);
            var slider = C<WelrevexHTrackBar>(vol, "welrevexHTrackBarDVOL");
            // Home moves the slider to its left end, which writes 0x7F and labels it Mute.
            Raise(slider, "OnKeyDown", new KeyEventArgs(Keys.Home));
            Assert.Equal(0x7F, gui.Dut(0x2010));
            Assert.Equal("Mute", C<Label>(vol, "labelVolume").Text);
            Raise(slider, "OnKeyDown", new KeyEventArgs(Keys.End));
            Raise(slider, "OnKeyDown", new KeyEventArgs(Keys.Left));
            Raise(slider, "OnKeyDown", new KeyEventArgs(Keys.Left));
            // End then two Left presses reach slider 125 and write 2, so register = 127 − slider
            // value; Home's slider 0 gives 0x7F by the same rule.
            Assert.Equal(2, gui.Dut(0x2010));
            Press(vol, "welrevexRadioButtonVRUP1");
            Assert.Equal(1, gui.Dut(0x2011));
            Press(vol, "welrevexRadioButtonVDN1");
            Press(vol, "welrevexRadioButtonVRUP0");
            // Ramp bypass uses two bits of 0x2011: up-ramp is bit 0 (1) and down-ramp bit 1, so
            // setting down and clearing up leaves 2.
            Assert.Equal(2, gui.Dut(0x2011));

            vol = ReadAllAndReopen(gui, vol, block);
            // Register 2, read back, shows as slider 125 with the label "-1.0dB".
            Assert.Equal(125, slider.Value);
            Assert.Equal("-1.0dB", C<Label>(vol, "labelVolume").Text);
            Assert.True(C<RadioButton>(vol, "welrevexRadioButtonVRUP0").Checked && C<RadioButton>(vol, "welrevexRadioButtonVDN1").Checked);
            vol.Close();
        });
    }

    [Fact]
    public void PlaybackDialogSetsSourceAndToneMode()
    {
        ProgramWindow.Run(gui =>
        {
            var block = Diagram(gui).pictureBoxPlayback;
            var plbk = Open(gui, block);
            Press(plbk, "welrevexRadioButtonASrc1");
            Assert.Equal(0x10, gui.Dut(0x2014));
            Choose(plbk, "welrevexComboBoxTONECFG", 11);
            // Source 1 set bit 4 (0x10) of 0x2014; tone index 11 then gives 0x1D, keeping 0x10 and
            // adding 0x0D, so the index is not written as its raw value 0x0B.
            Assert.Equal(0x1D, gui.Dut(0x2014));

            plbk = ReadAllAndReopen(gui, plbk, block);
            Assert.True(C<RadioButton>(plbk, "welrevexRadioButtonASrc1").Checked);
            Assert.Equal(11, C<ComboBox>(plbk, "welrevexComboBoxTONECFG").SelectedIndex);
            plbk.Close();
        });
    }

    [Fact]
    public void SoundWireInterfaceDialogSetsTheDataPortAndMirrorsItToTheManager()
    {
        ProgramWindow.Run(gui =>
        {
            // The manager's frame has 8 columns, its data port stops at column 7.
            gui.Board().SWMasterWriteRegisters(0x102, new byte[] { 3 });
            gui.Board().SWMasterWriteRegisters(0x134, new byte[] { 7 });
            // Read All makes the GUI pick up the manager registers that were written straight to
            // the board.
            ProgramWindow.Click(gui, "buttonReadAll_Click");
            var manager = Open(gui, Diagram(gui).pictureBoxSWMstr);
            var block = Diagram(gui).pictureBoxSW;
            var sw = Open(gui, block);
            Enter(sw, "textBoxWordLen", "16");
            // Word length is stored minus one: 16 becomes 15 in the chip's 0x180 and in the
            // manager's 0x131, and the open manager dialog's box follows.
            Assert.Equal(15, gui.Dut(0x180));
            Assert.Equal(15, gui.Swm(0x131));
            Assert.Equal("16", C<TextBox>(manager, "textBoxWordLength").Text);
            // An emptied box gets the register's value back.
            Enter(sw, "textBoxWordLen", "");
            Assert.Equal("16", C<TextBox>(sw, "textBoxWordLen").Text);
            Press(sw, "welrevexRadioButtonChSel1");
            // Channel 2 sets the offset to 16, held little-endian in 0x185 (low byte) and 0x186
            // (high byte).
            Assert.Equal(new byte[] { 16, 0 }, new[] { gui.Dut(0x185), gui.Dut(0x186) });
            Enter(sw, "textBoxOffset", "300");
            // 300 = 0x012C, stored as 0x2C, then 1.
            Assert.Equal(new byte[] { 0x2C, 1 }, new[] { gui.Dut(0x185), gui.Dut(0x186) });
            // Text that isn't a number is rejected, and the box shows the register's 300 again.
            Enter(sw, "textBoxOffset", "x");
            Assert.Equal("300", C<TextBox>(sw, "textBoxOffset").Text);
            // A start column past the chip's stop column pulls the stop column up to it.
            Choose(sw, "welrevexComboBoxHSTART", "2");
            // 0x182 packs both columns, so start 2 with the stop pulled up to 2 gives 0x22.
            Assert.Equal(0x22, gui.Dut(0x182));
            Assert.Equal("2", C<ComboBox>(sw, "welrevexComboBoxHSTOP").Text);
            Choose(sw, "welrevexComboBoxHSTOP", "5");
            // With stop 5 the chip holds 0x52, with stop in the high nibble and start in the low;
            // the manager's mirror 0x134 holds 0x25, with start high and stop low.
            Assert.Equal(0x52, gui.Dut(0x182));
            Assert.Equal(0x25, gui.Swm(0x134));
            Press(sw, "welrevexButtonHardReset");
            // Hard reset writes 1 to the chip's register 0x44.
            Assert.Equal(1, gui.Dut(0x44));

            sw = ReadAllAndReopen(gui, sw, block);
            Assert.Equal(new[] { "16", "300", "2", "5" }, new[] { "textBoxWordLen", "textBoxOffset", "welrevexComboBoxHSTART", "welrevexComboBoxHSTOP" }.Select(x => C<Control>(sw, x).Text));
            Assert.Equal("Ch 2 (Right, Offset = 16)", C<RadioButton>(sw, "welrevexRadioButtonChSel1").Text);
            sw.Close();
            manager.Close();
        });
    }

    [Fact]
    public void SoundWireManagerDialogSetsBoardClocksBusAndDataPortAndMirrorsToTheChip()
    {
        ProgramWindow.Run(gui =>
        {
            var block = Diagram(gui).pictureBoxSWMstr;
            var m = Open(gui, block);
            Press(m, "welrevexToggleButtonEN");
            Press(m, "welrevexRadioButtonSourceUSB");
            // Enable plus the USB source set two bits of FPGA register 0x00, giving 3.
            Assert.Equal(3, gui.Fpga(0x00));
            Choose(m, "welrevexComboBoxMCLKFreq", "19.2 MHz");
            double mclk = 0;
            gui.Board().GetMclkFrequency(ref mclk);
            Assert.Equal(19.2e6, mclk);
            // The 19.2 MHz choice sets the board's master clock, read back through
            // GetMclkFrequency, and writes 1 into the chip's 0x62.
            Assert.Equal(1, gui.Dut(0x62));
            Choose(m, "welrevexComboBoxLRCLKFreq", "48 kHz");
            Assert.Equal(new byte[] { 7, 49 }, new[] { gui.Fpga(0x02), gui.Fpga(0x03) });
            Press(m, "welrevexRadioButtonBLCLKDir1");
            Press(m, "welrevexRadioButtonSyncEdge1");
            // Both radio choices land in FPGA register 0x01, together as 3.
            Assert.Equal(3, gui.Fpga(0x01));

            // Divider 4: 4.8 MHz bus clock, 200 bit slots a sample, 25 frames of 96 slots a cycle.
            Press(m, "welrevexRadioButtonClockScale1");
            Assert.Equal(1, gui.Swm(0x100));
            Assert.Equal(3, gui.Dut(0x63));
            // Counts are stored minus one: 200 slots as 199 in 0x132 (low byte) and 0 in 0x133
            // (high byte), and 25 frames as 24 in 0x103; the chip's 0x183 mirrors the 199.
            Assert.Equal(new byte[] { 199, 0, 24 }, new[] { gui.Swm(0x132), gui.Swm(0x133), gui.Swm(0x103) });
            Assert.Equal(199, gui.Dut(0x183));

            Press(m, "welrevexCheckBoxCH1En");
            Press(m, "welrevexCheckBoxCH2En");
            // Each channel checkbox sets one bit of 0x130, so channels 1 and 2 together make 3.
            Assert.Equal(3, gui.Swm(0x130));
            Enter(m, "textBoxWordLength", "24");
            Enter(m, "textBoxWordLength", "");
            // Entering 24 and then emptying the box restores "24" and leaves 23 (24 − 1) on both
            // the manager and the chip.
            Assert.Equal("24", C<TextBox>(m, "textBoxWordLength").Text);
            Assert.Equal(23, gui.Swm(0x131));
            Assert.Equal(23, gui.Dut(0x180));
            Choose(m, "welrevexComboBoxHSTART", "1");
            // Start 1 with stop 1 packs as 0x11 in both nibble orders.
            Assert.Equal(0x11, gui.Swm(0x134));
            Assert.Equal(0x11, gui.Dut(0x182));
            Press(m, "welrevexButtonSWReset");
            // Only bit 0 of 0x101 is checked; the other bits of that register are not pinned.
            Assert.Equal(1, gui.Swm(0x101) & 1);
            // Two presses write two different registers: 0x106 on the first press and 0x107 on the
            // second.
            Press(m, "welrevexButtonDisClk");
            Assert.Equal(1, gui.Swm(0x106));
            Press(m, "welrevexButtonDisClk");
            Assert.Equal(1, gui.Swm(0x107));

            m = ReadAllAndReopen(gui, m, block);
            // After Read All the dialog also shows the values that follow from the clocks and
            // divider: bit clock, channel bit depth, bus clock and sample interval.
            Assert.Equal(new[] { "19.2 MHz", "48 kHz", "2400 kHz", "25", "4.8 MHz", "24", "200 BitSlots" },
                new[] { "welrevexComboBoxMCLKFreq", "welrevexComboBoxLRCLKFreq", "textBoxBCLKFreq", "textBoxChBitDepth", "textBoxSWCLKFreq", "textBoxWordLength", "textBoxSampInt" }.Select(x => C<Control>(m, x).Text));
            Assert.Equal(new[] { "1", "1" }, new[] { "welrevexComboBoxHSTART", "welrevexComboBoxHSTOP" }.Select(x => C<ComboBox>(m, x).SelectedItem));
            Assert.True(new[] { "welrevexToggleButtonEN", "welrevexCheckBoxCH1En", "welrevexCheckBoxCH2En" }.All(x => C<CheckBox>(m, x).Checked));
            Assert.True(new[] { "welrevexRadioButtonSourceUSB", "welrevexRadioButtonBLCLKDir1", "welrevexRadioButtonSyncEdge1", "welrevexRadioButtonClockScale1" }.All(x => C<RadioButton>(m, x).Checked));

            // The clock controls are restricted while the device is enabled.
            Assert.False(C<WelrevexComboBox>(m, "welrevexComboBoxMCLKFreq").Restricted);
            ProgramWindow.Click(gui, "buttonSWEN1_Click");
            // The restricted flags turn on as soon as the device is enabled, without reopening the
            // dialog.
            Assert.True(C<WelrevexComboBox>(m, "welrevexComboBoxMCLKFreq").Restricted && C<WelrevexRadioButton>(m, "welrevexRadioButtonClockScale2").Restricted && C<WelrevexButton>(m, "welrevexButtonDisClk").Restricted);
            m.Close();
        });
    }

    [Fact]
    public void DiagramTogglesCurrentMonitorAndItsPicturesFollowTheBoard()
    {
        ProgramWindow.Run(gui =>
        {
            var diagram = Diagram(gui);
            // The diagram starts on device address 0x00.
            Assert.Equal("0x00", diagram.labelAddr.Text);
            Raise(diagram.pictureBoxCMON, "OnClick");
            Assert.Equal(1, gui.Dut(0x201C));
            Assert.True(Shows(diagram.pictureBoxCMON.Image, "CMON_InteractiveEnabled"));
            // Each click on the current-monitor block flips 0x201C between 1 and 0 and swaps the
            // block's picture to match.
            Raise(diagram.pictureBoxCMON, "OnClick");
            Assert.Equal(0, gui.Dut(0x201C));
            Assert.True(Shows(diagram.pictureBoxCMON.Image, "CMON_InteractiveDisabled"));

            Assert.True(Shows(diagram.pictureBoxSWMstr.Image, "SW_MST_InteractiveDisabled"));
            gui.Board().FPGAWriteRegisters(0x00, new byte[] { 1 });
            gui.Board().DutSWWriteRegisters(0x00, 0x201C, new byte[] { 1 });
            // The registers are written straight to the board, then Read All runs: FPGA 0x00 set
            // shows the manager as enabled, and 0x201C = 1 shows the monitor as enabled.
            ProgramWindow.Click(gui, "buttonReadAll_Click");
            Assert.True(Shows(diagram.pictureBoxSWMstr.Image, "SW_MST_InteractiveEnabled"));
            Assert.True(Shows(diagram.pictureBoxCMON.Image, "CMON_InteractiveEnabled"));
        });
    }
}
