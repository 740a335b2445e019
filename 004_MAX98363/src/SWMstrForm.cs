/*
 * Runs the SoundWire manager page: it keeps I2S clock settings, SoundWire bus clock and data port
 * settings in step with register bit fields, and draws the frame as a colored grid.
 * AddBitFieldControlMapping ties each bit field and control to an Update method that takes a
 * ChangeSource: BitField syncs the UI from a register, Control writes the user's choice to
 * registers, and Dependency recomputes after an upstream value changed. MCLK drives LRCLK, the
 * BCLK and LRCK dividers, the channel width and the SoundWire clock, and together these give the
 * sample interval. The sample interval, HStart/HStop, word length and channel enables then decide
 * how UpdateSWFrameViewDisplayedData colors each bit slot. Most methods end by redrawing the grid,
 * so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using WelrevexStyle;
using RegisterMapTypes;

namespace MAX98363
{
    public partial class SWMstrForm : BlockForm
    {
        #region Enums
        /// <summary>
        /// Role of one bit slot in the frame grid; SetSWFrameViewCell maps each value to a cell
        /// color.
        /// </summary>
        private enum BitSlotFunction
        {
            Unused, Control, Ch1Payload, Ch2Payload
        }
        #endregion

        #region Fields
        /// <summary>
        /// I2S frames carry two channels. This doubles the control port column count and sets the
        /// BCLK ticks per frame (2 × channelWidth).
        /// </summary>
        private const int I2SChannelCount = 2;
        /// <summary>
        /// Bits per I2S channel, set by UpdateLRCK to 25 or 32 and shown read-only in
        /// textBoxChBitDepth.
        /// </summary>
        private int channelWidth;

        /// <summary>
        /// Set to -1 by UpdateMCLK when a reported MCLK matches no item in the MCLK list.
        /// </summary>
        private int MCLKFreq; // Hz
        private int BCLKFreq; // Hz
        private int LRCLKFreq; // Hz
        /// <summary>
        /// MCLK divided by the clock scale divider; 0 when the division cannot be made.
        /// </summary>
        private int SW_CLKFreq; // Hz
        #endregion

        #region Properties
        /// <summary>
        /// Reads SW_CPORT_ROWCTRL but always returns a fixed 48 rows, so row-dependent branches
        /// elsewhere always take their 48-row case.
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
        /// Control port columns doubled: CPORT_MAXCOL_B0 = 1 gives (1 + 1) × 2 = 4 columns, and 7
        /// gives 16.
        /// </summary>
        private int colCount => ((int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["CPORT_MAXCOL_B0"].Value + 1) * I2SChannelCount;
        /// <summary>
        /// Bit slots per frame, e.g. 48 rows × 4 columns = 192; used as one operand of the least
        /// common multiple in UpdateSampleInterval.
        /// </summary>
        private int frameSize => rowCount * colCount;
        /// <summary>
        /// The setter only raises a change request; the getter always reads the register map.
        /// </summary>
        private int hstart { get { return (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_HSTART_B0"].Value; } set { RaiseBitFieldChanged("DP2_HSTART_B0", value, RegisterSpace.SWMaster); } }
        private int hstop { get { return (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_HSTOP_B0"].Value; } set { RaiseBitFieldChanged("DP2_HSTOP_B0", value, RegisterSpace.SWMaster); } }
        /// <summary>
        /// Inclusive column span: HStart 1 and HStop 3 give 3 - 1 + 1 = 3 columns.
        /// </summary>
        private int hwidth 
        {
            get
            {
                int start = (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_HSTART_B0"].Value;
                int stop = (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_HSTOP_B0"].Value;
                return stop - start + 1;
            }
        }
        /// <summary>
        /// The register holds the interval minus one, so a field of 255 reads as 256 bit slots, and
        /// writing 256 stores 255.
        /// </summary>
        private int sampleInterval { get { return (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_SAMPINT_B0"].Value + 1; } set { RaiseBitFieldChanged("DP2_SAMPINT_B0", value - 1, RegisterSpace.SWMaster); } }

        private bool Ch1EnStatus
        {
            get
            {
                return EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_EN_CH1_B0"].Value == 1;
            }
            set
            {
                RaiseBitFieldChanged("DP2_EN_CH1_B0", value ? 1 : 0, RegisterSpace.SWMaster);
            }
        }

        private bool Ch2EnStatus
        {
            get
            {
                return EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_EN_CH2_B0"].Value == 1;
            }
            set
            {
                RaiseBitFieldChanged("DP2_EN_CH2_B0", value ? 1 : 0, RegisterSpace.SWMaster);
            }
        }

        /// <summary>
        /// Counts the ticked channel check boxes, not the register bits; used in the bandwidth
        /// check.
        /// </summary>
        private int SWChannelCount => (welrevexCheckBoxCH1En.Checked ? 1 : 0) + (welrevexCheckBoxCH2En.Checked ? 1 : 0);

        /// <summary>
        /// DP2_WORDLEN holds length minus one: a field of 23 means 24 bits.
        /// </summary>
        private int wordLength 
        { 
            get
            { 
                return (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_WORDLEN"].Value + 1; 
            }
            set
            { 
                RaiseBitFieldChanged("DP2_WORDLEN", value - 1, RegisterSpace.SWMaster); 
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SWMstrForm"/> class.
        /// </summary>
        public SWMstrForm()
        {
            // Controls must exist before AddBitFieldControlMapping can bind them.
            InitializeComponent();
            AddBitFieldControlMapping();
            RegisterControlEvents();
            // Shows the initial channelWidth, which stays 0 until UpdateLRCK runs.
            UpdateChannelWidth();
        }
        #endregion

        /// <summary>
        /// Registers every bit-field and control handler. A field with both a generic mapping and a
        /// custom handler, such as SW_EN, gets the control synced and also runs the extra enable
        /// logic.
        /// </summary>
        private void AddBitFieldControlMapping()
        {
            AddCustomBitField("CPORT_MAXCOL_B0", RegisterSpace.SWMaster, UpdateFrameSize);
            AddCustomBitField("SW_CPORT_ROWCTRL", RegisterSpace.SWMaster, UpdateFrameSize);
            // A change to this DUT field locks or unlocks the clock controls through
            // RestrictControls.
            AddCustomBitField("Enable_Channel_1_Bank0", RegisterSpace.DUT, RestrictControls);

            AddGenericMapping("SW_EN", RegisterSpace.AUDINT, welrevexToggleButtonEN);
            AddCustomBitField("SW_EN", RegisterSpace.AUDINT, UpdateSWEN);
            AddCustomControl(welrevexToggleButtonEN, UpdateSWEN);

            AddGenericMapping("SW_PB_SRC", RegisterSpace.AUDINT, new List<WelrevexRadioButton>() { welrevexRadioButtonSourceI2S, welrevexRadioButtonSourceUSB });
            AddCustomBitField("SW_PB_SRC", RegisterSpace.AUDINT, UpdateI2SGroupBox);
            AddCustomControl(welrevexRadioButtonSourceI2S, UpdateI2SGroupBox);
            AddCustomControl(welrevexRadioButtonSourceUSB, UpdateI2SGroupBox);

            // MCLK has no bit field in these register spaces; it arrives through the
            // UpdateMCLK(double) override instead.
            AddCustomControl(welrevexComboBoxMCLKFreq, () => UpdateMCLK(ChangeSource.Control));
            AddCustomBitField("BCLK_DIV", RegisterSpace.AUDINT, () => UpdateBCLK(ChangeSource.BitField));
            AddCustomBitField("LRCK_DIV", RegisterSpace.AUDINT, () => UpdateLRCK(ChangeSource.BitField));
            AddCustomControl(welrevexComboBoxLRCLKFreq, () => UpdateLRCK(ChangeSource.Control));
            AddGenericMapping("I2S_ROLE", RegisterSpace.AUDINT, welrevexRadioButtonBLCLKDir0);
            AddGenericMapping("SYNC_EDGE", RegisterSpace.AUDINT, welrevexRadioButtonSyncEdge0);

            AddCustomBitField("DP2_HSTART_B0", RegisterSpace.SWMaster, () => UpdateHStart(ChangeSource.BitField));
            AddCustomControl(welrevexComboBoxHSTART, () => UpdateHStart(ChangeSource.Control));
            AddCustomBitField("DP2_HSTOP_B0", RegisterSpace.SWMaster, () => UpdateHStop(ChangeSource.BitField));
            AddCustomControl(welrevexComboBoxHSTOP, () => UpdateHStop(ChangeSource.Control));

            // Each press only writes 1 to BUSRST_EXE; this form keeps no state for it.
            AddCustomControl(welrevexButtonSWReset, () => RaiseBitFieldChanged("BUSRST_EXE", 1, RegisterSpace.SWMaster));
            AddCustomControl(welrevexButtonDisClk, () => ClockStartStop());

            AddCustomBitField("DP2_WORDLEN", RegisterSpace.SWMaster, () => UpdateWordLength(ChangeSource.BitField));
            AddCustomControl(textBoxWordLength, () => UpdateWordLength(ChangeSource.Control));
            AddCustomBitField("DP2_SAMPINT_B0", RegisterSpace.SWMaster, () => UpdateSampleInterval(ChangeSource.BitField));

            // The generic mapping is given only the first radio button; the other three have their
            // own handlers so UpdateSWClock recomputes the clock.
            AddGenericMapping("CLOCK_SCALE", RegisterSpace.SWMaster, welrevexRadioButtonClockScale0);
            AddCustomBitField("CLOCK_SCALE", RegisterSpace.SWMaster, () => UpdateSWClock(ChangeSource.BitField));
            AddCustomControl(welrevexRadioButtonClockScale0, () => UpdateSWClock(ChangeSource.Control));
            AddCustomControl(welrevexRadioButtonClockScale1, () => UpdateSWClock(ChangeSource.Control));
            AddCustomControl(welrevexRadioButtonClockScale2, () => UpdateSWClock(ChangeSource.Control));
            AddCustomControl(welrevexRadioButtonClockScale3, () => UpdateSWClock(ChangeSource.Control));

            AddCustomBitField("DP2_EN_CH1_B0", RegisterSpace.SWMaster, () => UpdateSWCh1(ChangeSource.BitField));
            AddCustomControl(welrevexCheckBoxCH1En, () => UpdateSWCh1(ChangeSource.Control));
            AddCustomBitField("DP2_EN_CH2_B0", RegisterSpace.SWMaster, () => UpdateSWCh2(ChangeSource.BitField));
            AddCustomControl(welrevexCheckBoxCH2En, () => UpdateSWCh2(ChangeSource.Control));
        }

        /// <summary>
        /// Rounds the reported frequency to the nearest 10 Hz before matching it against the list:
        /// 22579195 becomes (22579200 / 10) × 10 = 22579200, shown as "22.5792 MHz".
        /// </summary>
        public override bool UpdateMCLK(double frequency)
        {
            MCLKFreq = SafeDivide((int)frequency + 5, 10) * 10;
            return UpdateMCLK(ChangeSource.BitField);
        }

        private void UpdateSWEN()
        {
            welrevexGroupBoxSWBusSettings.Enabled = welrevexToggleButtonEN.Checked;
            welrevexGroupBoxSWDataSettings.Enabled = welrevexToggleButtonEN.Checked;
        }

        private void UpdateI2SGroupBox()
        {
            welrevexGroupBoxI2SHeaderSettings.Enabled = welrevexRadioButtonSourceI2S.Checked;
        }

        #region Private Methods

        /// <summary>
        /// Returns false when the MCLK cannot be matched or the box is empty. Only Control changes
        /// push the new base clock to the DUT and recompute LRCLK, the dividers and the SoundWire
        /// clock.
        /// </summary>
        private bool UpdateMCLK(ChangeSource source)
        {
            if (source == ChangeSource.BitField)
            {
                // FindString is a prefix match on text built from MCLKFreq, e.g. 24576000 gives
                // "24.576 MHz".
                string about = MCLKFreq / 1e6 + " MHz";
                int newSelection = welrevexComboBoxMCLKFreq.FindString(about);
                welrevexComboBoxMCLKFreq.SelectedIndex = newSelection;
                if (welrevexComboBoxMCLKFreq.SelectedIndex == -1)
                {
                    // -1 marks an MCLK not in the list; later divisions by SafeDivide then give 0
                    // or negative results instead of throwing.
                    MCLKFreq = -1;
                    return false;
                }
            }

            if (source == ChangeSource.Control)
            {
                string selectedText = welrevexComboBoxMCLKFreq.Text;
                if (selectedText == "")
                {
                    return false;
                }
                // "24.576 MHz" parses to 24.576 × 1e6 = 24576000 Hz.
                MCLKFreq = (int)(Convert.ToDouble(selectedText.Replace(" MHz", "")) * 1e6);
                RaiseMCLKChanged(MCLKFreq);
                int newValue;
                // Maps the list position to the DUT Base_Clock_Freq code: 0→1, 1→4, 2→2, 3→3, 4→5,
                // and 0 for no selection.
                switch (welrevexComboBoxMCLKFreq.SelectedIndex)
                {
                    case 0:
                        newValue = 0x1;
                        break;
                    case 1:
                        newValue = 0x4;
                        break;
                    case 2:
                        newValue = 0x2;
                        break;
                    case 3:
                        newValue = 0x3;
                        break;
                    case 4:
                        newValue = 0x5;
                        break;
                    default:
                        newValue = 0x0;
                        break;
                }
                RaiseBitFieldChanged("Base_Clock_Freq", newValue, RegisterSpace.DUT);
            }

            // Refills the LRCLK list so it only offers rates the new MCLK supports; this must
            // happen before UpdateLRCK looks up the current rate.
            UpdateLRCLKComboBoxItems();

            if (source == ChangeSource.Control)
            {
                UpdateLRCK(ChangeSource.Dependency);
                UpdateSWClock(ChangeSource.Control);
            }
            return true;
        }

        /// <summary>
        /// BCLK is only ever derived: MCLK / (BCLK_DIV + 1). With 19.2 MHz and a divider field of
        /// 7, BCLK is 2400 kHz.
        /// </summary>
        private void UpdateBCLK(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                throw new ArgumentException("BCLK control is read only.");
            }

            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                BCLKFreq = SafeDivide(MCLKFreq, (int)(EVKitGUI.RegMaps[RegisterSpace.AUDINT].BitFields["BCLK_DIV"].Value + 1));
                textBoxBCLKFreq.Text = BCLKFreq / 1000.0 + " kHz";
            }
        }

        /// <summary>
        /// Handles three cases. BitField rebuilds LRCLK from the dividers. Control takes LRCLK from
        /// the combo box. Dependency keeps LRCLKFreq and re-selects it. All three then recompute
        /// the channel width, and Control and Dependency also rewrite both dividers.
        /// </summary>
        private void UpdateLRCK(ChangeSource source)
        {
            int remainder;

            if (source == ChangeSource.BitField)
            {
                // LRCLK is rebuilt from the board dividers: MCLK / (BCLK_DIV + 1) / (LRCK_DIV + 1).
                int bclkFreq = SafeDivide(MCLKFreq, (int)(EVKitGUI.RegMaps[RegisterSpace.AUDINT].BitFields["BCLK_DIV"].Value + 1));
                int bclkPerFrame = SafeDivide(bclkFreq, (int)(EVKitGUI.RegMaps[RegisterSpace.AUDINT].BitFields["LRCK_DIV"].Value + 1));
                // Example: 19.2 MHz / 8 = 2.4 MHz, then / 50 = 48000 Hz.
                LRCLKFreq = bclkPerFrame;
            }

            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                string selected = LRCLKFreq / 1000.0 + " kHz";
                var newSelection = welrevexComboBoxLRCLKFreq.FindString(selected);
                // A rate missing from the current list leaves no selection and shows the
                // invalid-rate warning.
                if (newSelection == -1)
                {
                    ShowWarning(richTextBoxInvalidSR, true);
                }

                welrevexComboBoxLRCLKFreq.SelectedIndex = newSelection;

            }

            if (source == ChangeSource.Control)
            {
                string selectedText = welrevexComboBoxLRCLKFreq.Text;
                if (selectedText == "")
                {
                    return;
                }
                // A valid user choice clears the invalid-rate warning.
                ShowWarning(richTextBoxInvalidSR, false);
                LRCLKFreq = (int)(Convert.ToDouble(selectedText.Replace(" kHz", "")) * 1000);
            }

            // Despite its name this is the MCLK/LRCLK ratio: 19.2 MHz / 48 kHz = 400 and 24.576
            // MHz / 48 kHz = 512.
            remainder = SafeDivide(MCLKFreq, LRCLKFreq);

            // Ratios divisible by 25 use 25-bit channels (400 → 25); others use 32 (512 % 25 = 12
            // → 32).
            if (remainder % 25 == 0)
            {
                channelWidth = 25;
            }
            else
            {
                channelWidth = 32;
            }
            UpdateChannelWidth();

            if (source == ChangeSource.Control || source == ChangeSource.Dependency)
            {
                // Modify BCLK to BitField ticks
                var bclkPerFrame = 2 * channelWidth;
                // 400 / (2 × 25) = 8, written as field 7; 512 / (2 × 32) = 8, also written as 7.
                int BCLK_DIV = SafeDivide(remainder, bclkPerFrame);
                RaiseBitFieldChanged("BCLK_DIV", BCLK_DIV - 1, RegisterSpace.AUDINT);
                // Force BCLK to update if value did not change in the above line
                UpdateBCLK(ChangeSource.Dependency);

                // Modify LRCK to BitField ticks            
                RaiseBitFieldChanged("LRCK_DIV", bclkPerFrame - 1, RegisterSpace.AUDINT);
                // LRCK should always change, no need to force updated
            }

            // Runs for Control and Dependency, not for BitField changes.
            if (source != ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                UpdateSampleInterval(ChangeSource.Dependency);
            }
        }

        /// <summary>
        /// Keeps only LRCLK rates for the selected MCLK: the 8/12/16 kHz family for indices 0, 2
        /// and 3, the 11.025 kHz family for index 1, and only 8 and 16 kHz for index 4. With no
        /// selection the list is left as it was.
        /// </summary>
        private void UpdateLRCLKComboBoxItems()
        {
            switch (welrevexComboBoxMCLKFreq.SelectedIndex)
            {
                case 0:
                case 2:
                case 3:
                    welrevexComboBoxLRCLKFreq.Items.Clear();
                    welrevexComboBoxLRCLKFreq.Items.AddRange(new object[] { "8 kHz", "12 kHz", "16 kHz", "24 kHz", "32 kHz", "48 kHz", "96 kHz", "192 kHz" });
                    break;

                case 1:
                    welrevexComboBoxLRCLKFreq.Items.Clear();
                    welrevexComboBoxLRCLKFreq.Items.AddRange(new object[] { "11.025 kHz", "22.05 kHz", "44.1 kHz", "88.2 kHz", "176.4 kHz" });
                    break;

                case 4:
                    welrevexComboBoxLRCLKFreq.Items.Clear();
                    welrevexComboBoxLRCLKFreq.Items.AddRange(new object[] { "8 kHz", "16 kHz" });
                    break;

                default:
                    break;
            }
        }

        private void UpdateChannelWidth()
        {
            textBoxChBitDepth.Text = channelWidth.ToString();
        }

        /// <summary>
        /// The divider is 2 &lt;&lt; CLOCK_SCALE, so field values 0 to 3 give 2, 4, 8 and 16,
        /// matching the radio labels. Example: 24.576 MHz / 4 = 6.144 MHz.
        /// </summary>
        private void UpdateSWClock(ChangeSource source)
        {
            try
            {
                int freqScale = 2 << (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["CLOCK_SCALE"].Value;
                SW_CLKFreq = SafeDivide(MCLKFreq, freqScale);
                // Only a message box is shown; the /2 result is still computed and displayed.
                if (freqScale == 2 && MCLKFreq == 32000000)
                {
                    MessageBox.Show("/2 is not supported by an MCLK of 32MHz. Please pick a different SW Clock Divider.");
                }
            }
            catch (DivideByZeroException)
            {
                SW_CLKFreq = 0;
            }
            textBoxSWCLKFreq.Text = string.Format("{0} MHz", SW_CLKFreq / 1000000.0);
            // Only user-driven changes recompute the sample interval; a BitField change just
            // updates the text box.
            if (source == ChangeSource.Control)
            {
                UpdateSampleInterval(ChangeSource.Dependency);
            }
        }

        /// <summary>
        /// Order matters: the grid must be rebuilt before the HStart/HStop lists are refilled and
        /// the cells recolored.
        /// </summary>
        private void UpdateFrameSize()
        {
            UpdateSWFrameViewSize();
            SetHStartHStop();
            UpdateSWFrameViewDisplayedData();
        }
        /// <summary>
        /// Grid column 0 holds the row numbers, so frame column c is grid column c + 1 in every
        /// cell access.
        /// </summary>
        private void UpdateSWFrameViewSize()
        {
            dataGridViewSWFrame.Columns.Clear();
            dataGridViewSWFrame.Rows.Clear();

            dataGridViewSWFrame.BackgroundColor = Color.White;
            // Transparent selection colors keep a clicked cell from hiding its slot color.
            dataGridViewSWFrame.DefaultCellStyle.SelectionForeColor = Color.Transparent;
            dataGridViewSWFrame.DefaultCellStyle.SelectionBackColor = Color.Transparent;
            dataGridViewSWFrame.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


            for (int col = -1; col < colCount; col++)
            {
                dataGridViewSWFrame.Columns.Add(new DataGridViewTextBoxColumn());
                if (col == -1)
                {
                    dataGridViewSWFrame.Columns[col + 1].Width = 30;
                }
                else
                {
                    dataGridViewSWFrame.Columns[col + 1].HeaderText = col.ToString();
                    dataGridViewSWFrame.Columns[col + 1].Width = 23;
                }
            }

            for (int row = 0; row < rowCount; row++)
            {
                dataGridViewSWFrame.Rows.Add();
                dataGridViewSWFrame.Rows[row].Cells[0].Value = row.ToString();
                dataGridViewSWFrame.Rows[row].Height = 23;
            }

            dataGridViewSWFrame.RowHeadersWidth = 200;

            for (int row = 0; row < rowCount; row++)
            {
                for (int col = 0; col < colCount; col++)
                {
                    // Frame column 0 is the control column in every row, since rowCount is 48.
                    if (col == 0 && row < 48)
                    {
                        SetSWFrameViewCell(row, col + 1, BitSlotFunction.Control);
                    }
                    else
                    {
                        SetSWFrameViewCell(row, col + 1, BitSlotFunction.Unused);
                    }
                }

            }
        }

        /// <summary>
        /// Walks bit slots row by row and counts each one, control column included, in
        /// intervalPosition. Every sampleInterval slots a new sample window starts. In each window
        /// the first wordLength slots in HStart..HStop go to channel 1 and the next wordLength to
        /// channel 2; disabled channels are skipped and the rest are Unused.
        /// </summary>
        private void UpdateSWFrameViewDisplayedData()
        {
            // Guards the modulo by sampleInterval below.
            if (sampleInterval == 0)
            {
                return;
            }

            BitSlotFunction function;

            int hstart = (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_HSTART_B0"].Value;
            int hstop = (int)EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_HSTOP_B0"].Value;

            bool ch1en = EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_EN_CH1_B0"].Value == 1;
            bool ch2en = EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields["DP2_EN_CH2_B0"].Value == 1;

            int intervalPosition = 0;
            int payload = 0;
            // A disabled channel starts out "written", so its slots are never assigned.
            bool ch1written = !ch1en;
            bool ch2written = !ch2en;
            for (int row = 0; row < rowCount; row++)
            {
                for (int col = 0; col < colCount; col++)
                {
                    // Starts a new sample window: with 4 columns and an interval of 8, a new
                    // window begins every two rows.
                    if (intervalPosition % sampleInterval == 0)
                    {
                        intervalPosition = 0;
                        payload = 0;
                        ch1written = !ch1en;
                        ch2written = !ch2en;
                    }

                    // Column 0 keeps its Control color but still takes up a slot in the interval
                    // count.
                    if (col == 0)
                    {
                        intervalPosition += 1;
                        continue;
                    }

                    if (col < hstart || col > hstop)
                    {
                        SetSWFrameViewCell(row, col + 1, BitSlotFunction.Unused);
                    }
                    else
                    {
                        if (payload < wordLength)
                        {
                            if (!ch1written)
                            {
                                function = BitSlotFunction.Ch1Payload;
                            }
                            else if (!ch2written)
                            {
                                function = BitSlotFunction.Ch2Payload;
                            }
                            else
                            {
                                function = BitSlotFunction.Unused;
                            }
                        }
                        else
                        {
                            function = BitSlotFunction.Unused;
                        }

                        payload += 1;
                        // When both channels are done, payload grows past wordLength, and the
                        // payload < wordLength test above leaves the remaining slots Unused.
                        if (payload == wordLength)
                        {
                            if (!ch1written)
                            {
                                payload = 0;
                                ch1written = true;
                            }
                            else if (!ch2written)
                            {
                                payload = 0;
                                ch2written = true;
                            }
                        }

                        SetSWFrameViewCell(row, col + 1, function);
                    }

                    intervalPosition++;
                }
            }
            
            // Payload slots available per interval: HStart 1 to HStop 3 (3 columns) × 256 / 4
            // columns = 192. Two 24-bit channels need 48, so no warning appears.
            int maxChWidth = SafeDivide(hwidth * sampleInterval, colCount);
            ShowWarning(richTextBoxBWWarning, wordLength * SWChannelCount > maxChWidth);

            dataGridViewSWFrame.ClearSelection();
        }

        private void SetSWFrameViewCell(int row, int col, BitSlotFunction function)
        {
            switch (function)
            {
                case BitSlotFunction.Unused:
                    dataGridViewSWFrame[col, row].Style.BackColor = Color.Cornsilk;
                    break;
                case BitSlotFunction.Control:
                    dataGridViewSWFrame[col, row].Style.BackColor = Color.Blue;
                    break;
                case BitSlotFunction.Ch1Payload:
                    dataGridViewSWFrame[col, row].Style.BackColor = Color.LawnGreen;
                    break;
                case BitSlotFunction.Ch2Payload:
                    dataGridViewSWFrame[col, row].Style.BackColor = Color.Crimson;
                    break;
                default:
                    // Reached only if a new BitSlotFunction value is added without a color here.
                    throw new ArgumentException("Unhandeled BitSlotFunction");
            }
        }

        /// <summary>
        /// Column 0 is left out of the HStart list when there are 48 rows, so the list runs from 1
        /// to colCount - 1.
        /// </summary>
        private void SetHStartHStop()
        {
            welrevexComboBoxHSTART.Items.Clear();
            int also_dont_use_zero = (rowCount == 48) ? 1 : 0;
            var r = Enumerable.Range(also_dont_use_zero, colCount - also_dont_use_zero);
            welrevexComboBoxHSTART.Items.AddRange(r.Select(x => (object)x.ToString()).ToArray());
            // Re-selects the register's HStart in the new list before the HStop list is built from
            // it.
            UpdateHStart(ChangeSource.Dependency);
            SetHStopItems(Math.Max(also_dont_use_zero, hstart));
        }

        /// <summary>
        /// Control writes the chosen HStart. Other sources select the register value, or clear the
        /// selection if it is not offered. Then HStop is raised to at least HStart and the HStop
        /// list is rebuilt.
        /// </summary>
        private void UpdateHStart(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                if (welrevexComboBoxHSTART.SelectedItem != null)
                {
                    hstart = Convert.ToInt32(welrevexComboBoxHSTART.SelectedItem);
                }
            }
            else
            {
                if (!welrevexComboBoxHSTART.Items.Contains(hstart.ToString()))
                {
                    welrevexComboBoxHSTART.SelectedIndex = -1;
                }
                else
                {
                    welrevexComboBoxHSTART.SelectedItem = hstart.ToString();
                }
            }

            // Update HSTOP if the value of HSTART is greater than HSTOP
            if (hstop < hstart) hstop = hstart;

            // Don't increment with 1 if HSTART is zero. 
            int minIndex = hstart;
            // HStop may not start at column 0 when there are 48 rows.
            if (hstart == 0)
            {
                minIndex = (rowCount == 48) ? 1 : 0;
            }

            SetHStopItems(minIndex);
            UpdateSWFrameViewDisplayedData();

        }

        /// <summary>
        /// Same sync pattern as UpdateHStart but with no cross-check against HStart; HStop's lower
        /// bound comes from the list SetHStopItems builds.
        /// </summary>
        private void UpdateHStop(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                if (welrevexComboBoxHSTOP.SelectedItem != null)
                {
                    hstop = Convert.ToInt32(welrevexComboBoxHSTOP.SelectedItem);
                }
            }
            else
            {
                if (!welrevexComboBoxHSTOP.Items.Contains(hstop.ToString()))
                {
                    welrevexComboBoxHSTOP.SelectedIndex = -1;
                }
                else
                {
                    welrevexComboBoxHSTOP.SelectedItem = hstop.ToString();
                }
            }

            UpdateSWFrameViewDisplayedData();
        }

        /// <summary>
        /// Offers HStop values from startItem to colCount - 1, then re-selects the register's HStop
        /// or clears the selection if it fell out of range.
        /// </summary>
        private void SetHStopItems(int startItem)
        {
            welrevexComboBoxHSTOP.Items.Clear();
            for (int i = startItem; i < colCount; i++)
            {
                welrevexComboBoxHSTOP.Items.Add(i.ToString());
            }
            UpdateHStop(ChangeSource.Dependency);
        }

        /// <summary>
        /// A Dependency source recomputes the interval as SW clock × 2 / LRCLK. Example: 6.144 MHz
        /// × 2 / 48 kHz = 256 bit slots. Other sources only refresh the text box and the grid.
        /// </summary>
        private void UpdateSampleInterval(ChangeSource source)
        {
            if (source == ChangeSource.Dependency)
            {
                int rem;
                sampleInterval = SafeDivide(SW_CLKFreq * 2, LRCLKFreq, out rem);

                // A remainder means the SW clock is not a whole multiple of LRCLK; the truncated
                // quotient is still written.
                ShowWarning(richTextBoxNonIntegerSampInt, rem > 0);
                // This is the least common multiple: frameSize 192 and interval 256 give 768, so
                // SSP_NUM_FRAMES = 768 / 192 - 1 = 3.
                var gcf = GetLCM(frameSize, sampleInterval);
                RaiseBitFieldChanged("SSP_NUM_FRAMES", SafeDivide(gcf, frameSize) - 1, RegisterSpace.SWMaster);
            }

            textBoxSampInt.Text = sampleInterval.ToString() + " BitSlots";

            UpdateSWFrameViewDisplayedData();
        }

        /// <summary>
        /// Control writes the check box state to the register; other sources copy the register bit
        /// to the check box. Both then redraw.
        /// </summary>
        private void UpdateSWCh1(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                Ch1EnStatus = welrevexCheckBoxCH1En.Checked;
            }
            else
            {
                welrevexCheckBoxCH1En.Checked = Ch1EnStatus;
            }
            UpdateSWFrameViewDisplayedData();
        }

        private void UpdateSWCh2(ChangeSource source)
        {
            if (source == ChangeSource.Control)
            {
                Ch2EnStatus = welrevexCheckBoxCH2En.Checked;
            }
            else
            {
                welrevexCheckBoxCH2En.Checked = Ch2EnStatus;
            }
            UpdateSWFrameViewDisplayedData();
        }

        /// <summary>
        /// A BitField or Dependency source shows the register's length (field + 1). Control parses
        /// and clamps the typed text.
        /// </summary>
        private void UpdateWordLength(ChangeSource source)
        {
            if (source == ChangeSource.BitField || source == ChangeSource.Dependency)
            {
                textBoxWordLength.Text = wordLength.ToString();
            }
            else
            {
                // Text that is empty or not numeric puts the register's word length back in the
                // box and writes nothing. Numeric input is clamped to 1..32 and written back to
                // the box.
                if (!int.TryParse(textBoxWordLength.Text, out int newWl))
                {
                    textBoxWordLength.Text = wordLength.ToString();
                    return;
                }
                // Example: "40" is clamped to 32, shown as 32 and stored as field 31; "0" becomes
                // 1.
                if (newWl > 32)
                {
                    newWl = 32;
                    textBoxWordLength.Text = newWl.ToString();
                }
                else if (newWl < 1)
                {
                    newWl = 1;
                    textBoxWordLength.Text = newWl.ToString();
                }
                wordLength = newWl;
            }
            UpdateSWFrameViewDisplayedData();
        }

        /// <summary>
        /// The button text holds the clock state. "Disable Clock" writes CLKSTP_EXE and relabels
        /// the button; "Enable Clock" writes MSTWAKE_EXE and relabels it back. Any other text does
        /// nothing.
        /// </summary>
        private void ClockStartStop()
        {
            if (welrevexButtonDisClk.Text == "Disable Clock")
            {
                RaiseBitFieldChanged("CLKSTP_EXE", 1, RegisterSpace.SWMaster);
                welrevexButtonDisClk.Text = "Enable Clock";
            }
            else if (welrevexButtonDisClk.Text == "Enable Clock")
            {
                RaiseBitFieldChanged("MSTWAKE_EXE", 1, RegisterSpace.SWMaster);
                welrevexButtonDisClk.Text = "Disable Clock";
            }
        }

        private void RestrictControls()
        {
            // Reads the DUT register map, though this is registered as a DUT bit field above; when
            // channel 1 is enabled the clock-related controls are restricted.
            var ch1enabled = EVKitGUI.DUTRegMap.BitFields["Enable_Channel_1_Bank0"].Value == 1 ;
            welrevexRadioButtonClockScale0.Restricted = ch1enabled;
            welrevexRadioButtonClockScale1.Restricted = ch1enabled;
            welrevexRadioButtonClockScale2.Restricted = ch1enabled;
            welrevexRadioButtonClockScale3.Restricted = ch1enabled;
            welrevexComboBoxMCLKFreq.Restricted = ch1enabled;
            welrevexButtonDisClk.Restricted = ch1enabled;
        }

        /// <summary>
        /// All warnings move to the same point (149, 98), so the one shown last sits on top.
        /// </summary>
        private void ShowWarning(RichTextBox warning, bool state)
        {
            warning.BringToFront();
            warning.Location = new Point(149, 98);
            warning.Visible = state;
        }


        #region Helper methods
        /// <summary>
        /// Returns the Greatest Common Factor of a and b
        /// </summary>
        /// <param name="num1">Number 1.</param>
        /// <param name="num2">Number 2.</param>
        private int GetGCF(int num1, int num2)
        {
            // Subtractive Euclid: (12, 18) → (12, 6) → (6, 6) → 6. A zero operand gives 0.
            if (num1 == 0 || num2 == 0)
                return 0;
            while (num1 != num2)
            {
                if (num1 > num2)
                    num1 -= num2;
                else
                    num2 -= num1;
            }
            return num1;
        }
        /// <summary>
        /// Returns the Least Common Multiple of a and b
        /// </summary>
        /// <param name="num1">Number 1.</param>
        /// <param name="num2">Number 2.</param>
        private int GetLCM(int num1, int num2)
        {
            // A zero factor makes the divisor 0, so SafeDivide returns 0.
            return SafeDivide(num1 * num2, GetGCF(num1, num2));
        }

        /// <summary>
        /// Divide dividend by divisor and returns the quotient of dividend / divisor.
        /// </summary>
        /// <param name="dividend">The number to be divided.</param>
        /// <param name="divisor">The number to divide by.</param>
        /// <returns>The Quotient.</returns>
        private int SafeDivide(int dividend, int divisor)
        {
            return SafeDivide(dividend, divisor, out _);
        }

        /// <summary>
        /// Divide dividend by divisor and returns quotient and remainder of dividend / divisor.
        /// </summary>
        /// <param name="dividend">The number to be divided.</param>
        /// <param name="divisor">The number to divide by.</param>
        /// <param name="remainder">The calculated remainder.</param>
        /// <returns>The Quotient</returns>
        private int SafeDivide(int dividend, int divisor, out int remainder)
        {
            // A zero divisor gives quotient 0 and remainder 0 instead of an exception.
            remainder = 0;
            if (divisor == 0)
            {
                return 0;
            }

            remainder = dividend % divisor;

            // Integer division truncates toward zero: 7 / 2 gives 3, with remainder 1 set above.
            return dividend / divisor;
        }

        #endregion

        #endregion

    }
}
