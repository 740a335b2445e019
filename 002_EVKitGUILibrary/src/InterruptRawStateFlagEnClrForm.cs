/*
 * Builds one table row per interrupt and keeps the three indicators and the Enable check box in
 * fieldControls under their bit-field names. Those controls are filled either from the DUT map
 * (UpdatePanel) or from a read requested through the base class (Read). Enable clicks and the
 * Clear buttons go out as bit-field writes through the inherited Raise methods. After a clear, a
 * read-back follows only while reads are enabled.
 */
using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelrevexStyle;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Interrupt panel: one row per interrupt K (the keys of irqBitFields; the values are the
    /// captions). The DUT map must hold five 1-bit fields per K: K_RAW, K_STATE and K_FLAG
    /// (read-only, shown as indicators), K_EN (read-write, the check box) and K_CLR (write-only,
    /// writing 1 clears; the Clear button).
    /// </summary>
    public class InterruptRawStateFlagEnClrForm : StatusForm
    {
        /// <summary>
        /// Indices 0 to 2 are the indicator columns. _EN comes last, so the Read button fetches it
        /// with them. _CLR is left out because it cannot be read.
        /// </summary>
        private static readonly string[] readSuffixes = { "_RAW", "_STATE", "_FLAG", "_EN" };

        /// <summary>
        /// Key order of irqBitFields, which fixes both the row order and the order of names in a
        /// read.
        /// </summary>
        private readonly List<string> interrupts;
        /// <summary>
        /// Keyed by full field name. Clear buttons are not in it, so UpdatePanel never reads a _CLR
        /// field.
        /// </summary>
        private readonly Dictionary<string, Control> fieldControls = new Dictionary<string, Control>();
        private readonly WelrevexButton buttonRead = new WelrevexButton();
        private bool readEnabled = true;

        public InterruptRawStateFlagEnClrForm(IReadOnlyDictionary<string, string> irqBitFields)
        {
            interrupts = irqBitFields.Keys.ToList();

            // Height is a 26-pixel header plus 30 per row, so three interrupts give 116. Width 458
            // is the sum of the column widths, 180 + 4 × 52 + 70.
            var table = new TableLayoutPanel { Location = new Point(8, 8), Size = new Size(458, 26 + 30 * interrupts.Count), ColumnCount = 6, RowCount = interrupts.Count + 1 };
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 26));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180));
            for (int i = 0; i < 4; i++)
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));

            string[] headers = { "Interrupt", "Raw", "State", "Flag", "Enable", "Clear" };
            for (int i = 0; i < headers.Length; i++)
                table.Controls.Add(new Label { Text = headers[i], AutoSize = true, Font = new Font(Font, FontStyle.Bold), Anchor = i == 0 ? AnchorStyles.Left : AnchorStyles.None }, i, 0);

            for (int row = 0; row < interrupts.Count; row++)
            {
                string irq = interrupts[row];
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                table.Controls.Add(new Label { Text = irqBitFields[irq], AutoSize = true, Anchor = AnchorStyles.Left }, 0, row + 1);
                for (int i = 0; i < 3; i++)
                {
                    var indicator = new Label { Name = irq + readSuffixes[i], Size = new Size(24, 20), BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter, Anchor = AnchorStyles.None };
                    fieldControls.Add(indicator.Name, indicator);
                    table.Controls.Add(indicator, i + 1, row + 1);
                }
                var checkBoxEN = new WelrevexCheckBox { Name = irq + "_EN", Tag = irq + "_EN", AutoSize = true, Anchor = AnchorStyles.None };
                checkBoxEN.Click += checkBoxEN_Click;
                fieldControls.Add(checkBoxEN.Name, checkBoxEN);
                table.Controls.Add(checkBoxEN, 4, row + 1);
                // Tag holds the bare interrupt key, not a field name, because the handler builds
                // both the _CLR and the _FLAG names from it.
                var buttonClear = new WelrevexButton { Name = irq + "_CLR", Tag = irq, Text = "Clear", Size = new Size(62, 26), Anchor = AnchorStyles.None };
                buttonClear.Click += buttonClear_Click;
                table.Controls.Add(buttonClear, 5, row + 1);
            }

            buttonRead.Text = "Read";
            buttonRead.Size = new Size(90, 28);
            // Set after the table is sized, so Bottom already counts every row.
            buttonRead.Location = new Point(8, table.Bottom + 8);
            buttonRead.Click += buttonRead_Click;
            var buttonClearAll = new WelrevexButton { Text = "Clear All", Size = new Size(90, 28), Location = new Point(106, table.Bottom + 8) };
            buttonClearAll.Click += buttonClearAll_Click;

            Controls.Add(table);
            Controls.Add(buttonRead);
            Controls.Add(buttonClearAll);
            ClientSize = new Size(table.Right + 8, buttonRead.Bottom + 8);

            // Every name in fieldControls must exist in the DUT map's bit fields.
            UpdatePanel();
        }

        /// <summary>
        /// Shows the values the DUT map holds.
        /// </summary>
        public override void UpdatePanel()
        {
            foreach (string name in fieldControls.Keys)
                ShowValue(name, (int)EVKitGUI.RegMaps[RegisterSpace.DUT].BitFields[name].Value);
        }

        public override void SetReadEnable(bool enable)
        {
            // Also decides whether the Clear and Clear All buttons read back afterwards.
            readEnabled = enable;
            buttonRead.Enabled = enable;
        }

        private void ShowValue(string name, int value)
        {
            if (fieldControls[name] is CheckBox checkBox)
            {
                // Any value other than 1 leaves the box unchecked.
                checkBox.Checked = value == 1;
            }
            else
            {
                fieldControls[name].Text = value.ToString();
                fieldControls[name].BackColor = value == 0 ? Color.White : Color.Orange;
            }
        }

        private void checkBoxEN_Click(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            // The click has already toggled Checked, so this is the new state.
            RaiseBitFieldChanged((string)checkBox.Tag, checkBox.Checked ? 1 : 0);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            string irq = (string)((Control)sender).Tag;
            // A written 1 clears once; 0 goes after it so the map does not keep the 1 for later
            // writes of the same register.
            RaiseBitFieldChanged(irq + "_CLR", 1);
            RaiseBitFieldChanged(irq + "_CLR", 0);

            // Only the flag is read back. If the request returns false, the indicator keeps its
            // old value.
            if (readEnabled && RaiseRequestBitFieldRead(irq + "_FLAG", out int flag))
                ShowValue(irq + "_FLAG", flag);
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            // All ones go in one batch and all zeros in a second, as in the single clear.
            RaiseBitFieldsChanged(interrupts.Select(x => new BitFieldNameValuePair(x + "_CLR", 1)).ToList());
            RaiseBitFieldsChanged(interrupts.Select(x => new BitFieldNameValuePair(x + "_CLR", 0)).ToList());

            if (readEnabled)
                buttonRead_Click(sender, e);
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            // Interrupt by interrupt, four names each: A_RAW, A_STATE, A_FLAG, A_EN, then B_RAW
            // and so on.
            var names = interrupts.SelectMany(x => readSuffixes.Select(y => x + y)).ToList();
            if (RaiseRequestBitFieldsRead(names, out List<BitFieldNameValuePair> values))
                values.ForEach(x => ShowValue(x.Name, x.Value));
        }
    }
}
