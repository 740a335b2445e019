/*
 * Keeps a SoundWire data-port panel in step with two register maps: DUT fields for word length,
 * offset, sample interval, HStart and HStop, and SWMaster fields that set the frame's column
 * count. Properties read each field from EVKitGUI and write through RaiseBitFieldChanged,
 * converting where a field stores one less than the value shown. Each field and control is bound
 * to an Update method with a ChangeSource: BitField and Dependency paths copy the register into
 * the control, and Control paths parse the control and write the register. Offset and channel
 * select refresh each other with Dependency so the pair stops after one round. A change to either
 * SWMaster field rebuilds the HStart and HStop lists and then reselects their values.
 */
using CommManager;
using EVKitGUILibrary;
using WelrevexStyle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MAX98363
{
    public partial class SWInterfaceForm : BlockForm
    {
        /// <summary>
        /// Returns 48 whatever the row-control field holds, because the value read is discarded.
        /// The rowCount == 48 tests below therefore pick 1 as the lowest column.
        /// </summary>
        private int rowCount
        {
            get
            {
                _ = EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["SW_CPORT_ROWCTRL"].Value;
                return 48;
            }
        }
        /// <summary>
        /// Column count is the stored maximum column plus one, doubled. A stored 3 gives (3 + 1) *
        /// 2 = 8 columns, listed as 0..7 at most.
        /// </summary>
        private int colCount => (int)(EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["CPORT_MAXCOL_B0"].Value + 1) * 2;
        /// <summary>
        /// Stored as length minus one: a register value of 15 reads as 16, and setting 16 writes
        /// 15.
        /// </summary>
        private int wordLength
        {
            get => (int)EVKitGUI.DUTRegMap.BitFields["WordLength"].Value + 1;
            set => RaiseBitFieldChanged("WordLength", value - 1, RegisterSpace.DUT);
        }
        private int offset
        {
            get => (int)EVKitGUI.DUTRegMap.BitFields["Offset_Bank0"].Value;
            set => RaiseBitFieldChanged("Offset_Bank0", value, RegisterSpace.DUT);
        }
        /// <summary>
        /// Uses the same minus-one encoding as wordLength, so a stored 0 reads as 1.
        /// </summary>
        private int sampInt
        {
            get => (int)EVKitGUI.DUTRegMap.BitFields["SampleInterval_Bank0"].Value + 1;
            set => RaiseBitFieldChanged("SampleInterval_Bank0", value - 1, RegisterSpace.DUT);
        }
        /// <summary>
        /// Derived from offset, not stored. An offset of 0 means Ch1 and an offset equal to the
        /// word length means Ch2. With a 16-bit word, an offset of 16 is Ch2 and 8 is none. Setting
        /// none matches no case, so it writes nothing and the offset keeps its value.
        /// </summary>
        private Channel selectedChannel
        {
            get
            {
                if (offset == 0) return Channel.Ch1;
                if (offset == wordLength) return Channel.Ch2;
                return Channel.none;
            }
            set
            {
                switch (value)
                {
                    case Channel.Ch1:
                        offset = 0;
                        break;
                    case Channel.Ch2:
                        offset = wordLength;
                        break;
                }
            }
        }
        private int hstart
        {
            get => (int)EVKitGUI.RegMaps[RegisterSpace.DUT].BitFields["HStart_Bank0"].Value;
            set => RaiseBitFieldChanged("HStart_Bank0", value, RegisterSpace.DUT);
        }
        private int hstop
        {
            get => (int)EVKitGUI.RegMaps[RegisterSpace.DUT].BitFields["HStop_Bank0"].Value;
            set => RaiseBitFieldChanged("HStop_Bank0", value, RegisterSpace.DUT);
        }
        private enum Channel { Ch1, Ch2, none }
        /// <summary>
        /// The bindings are registered only after the designer has created the controls they refer
        /// to.
        /// </summary>
        public SWInterfaceForm()
        {
            InitializeComponent();
            AddBitFieldControlMapping();
            InitializeCustomAttributes();
        }

        /// <summary>
        /// Both SWMaster fields rebuild the HStart/HStop lists. The sample interval is bound only
        /// on its register side, since its box is read-only.
        /// </summary>
        private void AddBitFieldControlMapping()
        {
            AddCustomBitField("CPORT_MAXCOL_B0", RegisterSpace.SWMaster, SetHStartHStop);
            AddCustomBitField("SW_CPORT_ROWCTRL", RegisterSpace.SWMaster, SetHStartHStop);

            AddCustomBitField("WordLength", RegisterSpace.DUT, () => UpdateWordLengthTextBox(ChangeSource.BitField));
            AddCustomControl(textBoxWordLen, () => UpdateWordLengthTextBox(ChangeSource.Control));

            AddCustomBitField("Offset_Bank0", RegisterSpace.DUT, () => UpdateOffsetTextBox(ChangeSource.BitField));
            AddCustomControl(textBoxOffset, () => UpdateOffsetTextBox(ChangeSource.Control));

            AddCustomControl(welrevexRadioButtonChSel0, () => UpdateChannelSelect(ChangeSource.Control));
            AddCustomControl(welrevexRadioButtonChSel1, () => UpdateChannelSelect(ChangeSource.Control));

            AddCustomBitField("SampleInterval_Bank0", RegisterSpace.DUT, () => UpdateSampIntTextBox(ChangeSource.BitField));

            AddCustomBitField("HStart_Bank0", RegisterSpace.DUT, () => UpdateHStart(ChangeSource.BitField));
            AddCustomControl(welrevexComboBoxHSTART, () => UpdateHStart(ChangeSource.Control));
            AddCustomBitField("HStop_Bank0", RegisterSpace.DUT, () => UpdateHStop(ChangeSource.BitField));
            AddCustomControl(welrevexComboBoxHSTOP, () => UpdateHStop(ChangeSource.Control));
        }

        protected override void welrevexControl_Clicked(object sender, EventArgs e)
        {
        }

        protected override void welrevexControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles two fields by name. For the sample interval, the box text is turned back into
        /// its minus-one register value. ForceReset, the tag on the Hard Reset button, writes 1.
        /// Any other name returns false with value 0 and writes nothing.
        /// </summary>
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            switch (bfName)
            {
                case "SampleInterval_Bank0":
                    value = Convert.ToInt32((sender as TextBox).Text) - 1;
                    break;
                case "ForceReset":
                    value = 1;
                    break;
                default:
                    value = 0;
                    return false;
            }
            RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
            return true;
        }

        protected override void welrevexControl_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the sample-interval register plus one, matching the sampInt encoding. Returns
        /// false for any other field name.
        /// </summary>
        protected override bool customUpdateControl(string bfName, int value)
        {
            switch (bfName)
            {
                case "SampleInterval_Bank0":
                    textBoxSampleInt.Text = (value + 1).ToString();
                    break;
                default:
                    return false;
            }
            return true;
        }

        private void UpdateWordLengthTextBox(ChangeSource source)
        {
            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                textBoxWordLen.Text = wordLength.ToString();
            }
            else
            {
                // Text that is empty or not numeric puts the register's word length back in the
                // box and writes nothing; values that do parse are clamped to 1..32 and written
                // back to the box.
                if (!int.TryParse(textBoxWordLen.Text, out int value))
                {
                    textBoxWordLen.Text = wordLength.ToString();
                    return;
                }
                if (value > 32)
                {
                    value = 32;
                    textBoxWordLen.Text = value.ToString();
                }
                else if (value < 1)
                {
                    value = 1;
                    textBoxWordLen.Text = value.ToString();
                }
                wordLength = value;
            }
            // Runs on every path, so the Ch2 label shows the offset that choosing Ch2 would write,
            // for example "Offset = 24" for a 24-bit word.
            welrevexRadioButtonChSel1.Text = $"Ch 2 (Right, Offset = {wordLength})";
        }

        private void UpdateOffsetTextBox(ChangeSource source)
        {
            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                textBoxOffset.Text = offset.ToString();
            }
            else
            {
                // The offset is clamped to 0..65535 before it is written, and the box is corrected
                // to show the clamped value. Text that is empty or not numeric puts the register's
                // offset back in the box and writes nothing.
                if (!int.TryParse(textBoxOffset.Text, out int value))
                {
                    textBoxOffset.Text = offset.ToString();
                    return;
                }
                if (value > 65535)
                {
                    value = 65535;
                    textBoxOffset.Text = value.ToString();
                }
                else if (value < 0)
                {
                    value = 0;
                    textBoxOffset.Text = value.ToString();
                }
                offset = value;
            }
            // Offset and channel select call each other only when the update is not already a
            // Dependency. One edit therefore refreshes the other control once and then stops.
            if (source != ChangeSource.Dependency)
            {
                UpdateChannelSelect(ChangeSource.Dependency);
            }
        }

        private void UpdateSampIntTextBox(ChangeSource source)
        {
            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                // Shows the decoded interval, the register value plus one.
                textBoxSampleInt.Text = sampInt.ToString();
            }
            else
            {
                int value = Convert.ToInt32(textBoxOffset.Text);
                RaiseBitFieldChanged("SampleInterval_Bank0", value, RegisterSpace.DUT);
            }
        }

        private void UpdateChannelSelect(ChangeSource source)
        {
            // Mirrors the derived channel into the radio buttons. An offset that is neither 0 nor
            // the word length unchecks both.
            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                switch (selectedChannel)
                {
                    case Channel.Ch1:
                        welrevexRadioButtonChSel0.Checked = true;
                        break;
                    case Channel.Ch2:
                        welrevexRadioButtonChSel1.Checked = true;
                        break;
                    default:
                        welrevexRadioButtonChSel0.Checked = false;
                        welrevexRadioButtonChSel1.Checked = false;
                        break;
                }
            }
            else
            {
                // A checked radio button writes 0 or the current word length to Offset_Bank0. With
                // neither checked, the setter writes nothing.
                if (welrevexRadioButtonChSel0.Checked)
                {
                    selectedChannel = Channel.Ch1;
                }
                else if (welrevexRadioButtonChSel1.Checked)
                {
                    selectedChannel = Channel.Ch2;
                }
                else
                {
                    selectedChannel = Channel.none;
                }
            }
            // Refreshes the offset box, which may now hold 0 or the word length.
            if (source != ChangeSource.Dependency)
            {
                UpdateOffsetTextBox(ChangeSource.Dependency);
            }
        }

        private void SetHStartHStop()
        {
            welrevexComboBoxHSTART.Items.Clear();
            int min = rowCount == 48 ? 1 : 0;
            // With 8 columns and min 1, the HStart list holds "1".."7". colCount is at least 2, so
            // the count passed to Range is never negative.
            IEnumerable<int> range = Enumerable.Range(min, colCount - min);
            welrevexComboBoxHSTART.Items.AddRange(range.Select(x => (object)x.ToString()).ToArray());
            UpdateHStart(ChangeSource.Dependency);
            // The HStop list is rebuilt after HStart has been reselected, so it reflects the new
            // column count and starts no lower than the HStart column.
            SetHStopItems(Math.Max(min, hstart));
        }

        private void UpdateHStart(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                // A cleared selection writes nothing to the register.
                if (welrevexComboBoxHSTART.SelectedItem != null)
                    hstart = Convert.ToInt32(welrevexComboBoxHSTART.SelectedItem);
            }
            else
            {
                // A register value that is missing from the current list clears the selection; the
                // value is not added to the list.
                if (!welrevexComboBoxHSTART.Items.Contains(hstart.ToString())) welrevexComboBoxHSTART.SelectedIndex = -1;
                else welrevexComboBoxHSTART.SelectedItem = hstart.ToString();
            }

            // HStop may not start before HStart. An HStart of 0 falls back to the row-based lowest
            // column, which is 1 while rowCount is 48.
            int min = hstart;
            if (hstart == 0) min = rowCount == 48 ? 1 : 0;
            SetHStopItems(min);

            // If HStop is now below HStart, it is moved up to HStart and written to the register
            // through the Control path.
            if (hstop < hstart)
            {
                welrevexComboBoxHSTOP.SelectedItem = hstart.ToString();
                UpdateHStop(ChangeSource.Control);
            }
        }

        private void UpdateHStop(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                if (welrevexComboBoxHSTOP.SelectedItem != null)
                    hstop = Convert.ToInt32(welrevexComboBoxHSTOP.SelectedItem);
            }
            else
            {
                if (!welrevexComboBoxHSTOP.Items.Contains(hstop.ToString())) welrevexComboBoxHSTOP.SelectedIndex = -1;
                else welrevexComboBoxHSTOP.SelectedItem = hstop.ToString();
            }
        }

        /// <summary>
        /// Lists the columns from startItem to colCount - 1. A start of 3 with 8 columns gives
        /// "3".."7". A start at or past colCount leaves the list empty, so the reselect below
        /// clears the selection.
        /// </summary>
        private void SetHStopItems(int startItem)
        {
            welrevexComboBoxHSTOP.Items.Clear();
            for (int x = startItem; x < colCount; x++)
            {
                welrevexComboBoxHSTOP.Items.Add(x.ToString());
            }
            // Reselects the register's HStop in the rebuilt list, or clears the selection if that
            // value is no longer listed.
            UpdateHStop(ChangeSource.Dependency);
        }
    }
}
