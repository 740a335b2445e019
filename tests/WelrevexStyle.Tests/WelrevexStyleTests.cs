/*
 * These tests drive the custom WinForms controls through reflection and raw window messages, so
 * input reaches them the way user input would. They check four things: restricted controls ignore
 * clicks and keys but still report mouse enter; a button clicks once on Space; the track bar
 * raises its scroll event only for user moves; and the splash screen forwards its check box click.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelrevexStyle;
using Xunit;

public class WelrevexStyleTests
{
    // Runs a protected On* method, as the platform does for user input.
    static void On(Control c, string method, EventArgs e) =>
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

    // A left click near the right edge, as window messages through the control's own WndProc.
    static void Click(Control c)
    {
        // Sending messages through WndProc runs the control's own message handling rather than
        // just raising events.
        var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
        // lParam packs y in the high word and x in the low word, here vertically centred and 4
        // pixels from the right edge.
        IntPtr at = (IntPtr)((c.Height / 2 << 16) | (c.Width - 4));
        // wParam 1 marks the left button as held; reading c.Handle makes sure the control has a
        // window.
        wndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x0201, (IntPtr)1, at) });
        wndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x0202, IntPtr.Zero, at) });
        // Processes any messages that the click posted, such as the combo box opening its list.
        Application.DoEvents();
    }

    [Fact]
    public void RestrictedControlsIgnoreClickAndKeysButRaiseMouseEnter()
    {
        var combo = new WelrevexComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        combo.Items.AddRange(new object[] { "a", "b" });
        var radio = new WelrevexRadioButton();
        using (var form = new Form())
        {
            form.Controls.AddRange(new Control[] { new WelrevexButton(), combo, radio });
            // Showing the form gives the controls handles and makes them visible, so the click
            // messages act on them.
            form.Show();
            foreach (Control c in form.Controls)
            {
                int input = 0, entered = 0;
                c.Click += (s, e) => input++;
                c.MouseDown += (s, e) => input++;
                // For the combo box, opening the drop-down also counts as input.
                if (c == combo) combo.DropDown += (s, e) => input++;
                c.MouseEnter += (s, e) => entered++;
                ((IRestrictable)c).Restricted = true;
                Click(c);
                On(c, "OnKeyDown", new KeyEventArgs(Keys.Space));
                On(c, "OnKeyUp", new KeyEventArgs(Keys.Space));
                On(c, "OnKeyDown", new KeyEventArgs(Keys.Down));
                On(c, "OnMouseEnter", EventArgs.Empty);
                // The type name in the message identifies which control failed. A Down key on an
                // unrestricted DropDownList would have selected an item.
                Assert.True(input == 0 && !radio.Checked && combo.SelectedIndex == -1, c.GetType().Name);
                Assert.Equal(1, entered);
                ((IRestrictable)c).Restricted = false;
                Click(c);
                Assert.NotEqual(0, input);
                // Closes any list that the unrestricted click opened before the next control is
                // tested.
                combo.DroppedDown = false;
            }
            // Only the unrestricted click could have checked the radio button.
            Assert.True(radio.Checked);
        }
    }

    [Fact]
    public void ButtonSpaceClicksOnceAndRaisesKeyUp()
    {
        using (var b = new WelrevexButton())
        {
            int clicks = 0, ups = 0;
            b.Click += (s, e) => clicks++;
            b.KeyUp += (s, e) => ups++;
            On(b, "OnKeyDown", new KeyEventArgs(Keys.Space));
            On(b, "OnKeyUp", new KeyEventArgs(Keys.Space));
            // The pair of Space key events yields exactly one Click, and KeyUp is still raised.
            Assert.Equal(1, clicks);
            Assert.Equal(1, ups);
        }
    }

    [Fact]
    public void TrackBarScrollIsRaisedForUserMovesOnly()
    {
        // Set up as VOLForm's bar: 0..127, mirrored, and 0 kept at the left end.
        using (var t = new WelrevexHTrackBar { Maximum = 127, LargeChange = 0, ValuesMirror = true, Size = new Size(679, 30) })
        {
            int scrolls = 0;
            t.TrackBarScroll += (s, e) => scrolls++;
            // Out-of-range values are clamped to Maximum, and setting Value in code raises no
            // scroll event.
            t.Value = 200;
            Assert.Equal(127, t.Value);
            t.Value = 5;
            Assert.Equal(0, scrolls);
            On(t, "OnKeyDown", new KeyEventArgs(Keys.Right));
            On(t, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
            // The value moves from 5 to 6 and only one scroll is raised; with LargeChange 0 the
            // other key does not move the value.
            Assert.Equal(6, t.Value);
            Assert.Equal(1, scrolls);
            // A press at x = 2, near the left end where 0 is kept, moves the value to 0 and raises
            // a second scroll.
            On(t, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 15, 0));
            Assert.Equal(0, t.Value);
            Assert.Equal(2, scrolls);
        }
    }

    [Fact]
    public void SplashCheckBoxClickIsForwardedWithTheCheckBoxAsSender()
    {
        using (var splash = new WelrevexSplashScreen())
        {
            object sender = null;
            splash.DisableSplashScreenClicked += (s, e) => sender = s;
            splash.nonWelrevexCopyrightLbl.Text = "notice";
            splash.NonWelrevexCopyrightString = "";
            // Setting Checked in code does not raise the forwarded event.
            splash.Checked = true;
            Assert.Null(sender);
            var box = splash.Controls.OfType<WelrevexCheckBox>().Single();
            On(box, "OnClick", EventArgs.Empty);
            // The event's sender is the inner check box, not the splash screen, and the click
            // toggles Checked from true to false.
            Assert.Same(box, sender);
            Assert.False(splash.Checked);
            Assert.Equal("notice", splash.nonWelrevexCopyrightLbl.Text);
        }
    }
}
