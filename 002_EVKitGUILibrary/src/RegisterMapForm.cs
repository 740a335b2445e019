/*
 * Shows one register space as a grid built from the map currently in EVKitGUI.RegMaps. Each row's
 * Tag holds a RowInfo that caches the last shown byte and the visible bit fields. User edits,
 * either a typed value or a bit click, are raised as RegisterChanged with the whole new byte and
 * then redrawn from that byte. The updating flag keeps the grid's own writes from re-entering the
 * edit handler. RedrawRegMap must have built address_to_Row before UpdateRegisterValue can show
 * anything, and it runs again whenever TestMode is set.
 */
using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Carries the whole new byte of one register, even when only one bit was clicked.
    /// </summary>
    public class RegisterChangedEventArgs : EventArgs
    {
        public RegisterSpace registerSpace { get; }
        public int address { get; }
        public byte value { get; }

        public RegisterChangedEventArgs(RegisterSpace registerSpace, int address, byte value)
        {
            this.registerSpace = registerSpace;
            this.address = address;
            this.value = value;
        }
    }

    /// <summary>
    /// Register table of one register space: one row per register (address, name, hex value, its
    /// bits and the bit fields in it). Editing the value or clicking a bit raises RegisterChanged.
    /// The map is looked up in EVKitGUI.RegMaps on every redraw, because the GUI swaps maps.
    /// Test registers, excluded registers and excluded bit fields show only in test mode.
    /// </summary>
    public class RegisterMapForm : Form
    {
        /// <summary>
        /// Column layout: 0 address, 1 name, 2 value, 3 to 10 bits 7 down to 0, 11 bit-field
        /// summary.
        /// </summary>
        private const int ValueColumn = 2;
        private const int FirstBitColumn = 3;
        private const int FieldsColumn = 11;

        public event EventHandler<RegisterChangedEventArgs> RegisterChanged;

        private readonly List<int> addressRange;
        private readonly DataGridView dataGridViewRegisters = new DataGridView();
        /// <summary>
        /// Also used to skip an address listed twice in addressRange, keeping its first row.
        /// </summary>
        private readonly Dictionary<int, DataGridViewRow> address_to_Row = new Dictionary<int, DataGridViewRow>();
        private bool testMode;
        /// <summary>
        /// True while code, not the user, sets cell values. CellValueChanged ignores changes made
        /// during that time.
        /// </summary>
        private bool updating;

        /// <summary>
        /// What a row shows: its register and the visible bit-field pieces in it.
        /// </summary>
        private class RowInfo
        {
            public int Address;
            /// <summary>
            /// Last value shown. It is used to restore a bad edit and as the base for a bit flip.
            /// </summary>
            public byte Value;
            public List<(string Name, int Offset, int Width)> Fields;
        }

        public RegisterSpace RegisterSpace { get; }

        public bool TestMode
        {
            get { return testMode; }
            set
            {
                testMode = value;
                RedrawRegMap();
            }
        }

        /// <param name="addressRange">Addresses to show, in this order; null shows every register.
        /// Addresses the map lacks are skipped.</param>
        public RegisterMapForm(RegisterSpace registerSpace, List<int> addressRange)
        {
            RegisterSpace = registerSpace;
            this.addressRange = addressRange;
            testMode = EVKitGUI.GUITestMode;

            var grid = dataGridViewRegisters;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.BackgroundColor = Color.White;
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Address", ReadOnly = true, Width = 70 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Register", ReadOnly = true, Width = 180 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Value", Width = 60 });
            // The bit columns are read-only, so a click does not toggle the box. CellClick
            // computes and writes the new byte instead.
            for (int bit = 7; bit >= 0; bit--)
                grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = bit.ToString(), ReadOnly = true, Width = 28 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Bit Fields", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Cast<DataGridViewColumn>().ToList().ForEach(x => x.SortMode = DataGridViewColumnSortMode.NotSortable);
            grid.CellValueChanged += dataGridViewRegisters_CellValueChanged;
            grid.CellClick += dataGridViewRegisters_CellClick;
            Controls.Add(grid);

            RedrawRegMap();
        }

        /// <summary>
        /// Rebuilds the rows from the map now in EVKitGUI.RegMaps. A board map is null while no
        /// board with one is active: the table is then empty.
        /// </summary>
        public void RedrawRegMap()
        {
            dataGridViewRegisters.Rows.Clear();
            // Both are cleared so no row of an earlier map survives, even when the new map is
            // null.
            address_to_Row.Clear();
            RegMap regMap = EVKitGUI.RegMaps[RegisterSpace];
            // Returns before updating is set, so the flag is not left true.
            if (regMap == null)
                return;

            var hiddenRegisters = new HashSet<int>();
            if (!testMode)
                hiddenRegisters.UnionWith(regMap.TestRegisterAddresses.Concat(regMap.ExcludedRegisters));
            // Address 0x12 shows as 0x0012 in a 16-bit map and as 0x12 otherwise.
            string addressFormat = regMap.RegisterAddressWidth == AddressWidth.SixteenBit ? "X4" : "X2";

            updating = true;
            // Uses the order given in addressRange, or else every address of the map in ascending
            // order.
            foreach (int address in addressRange ?? regMap.AllRegisterAddresses.OrderBy(x => x).ToList())
            {
                if (!regMap.Registers.TryGetValue(address, out IRegister register) || hiddenRegisters.Contains(address) || address_to_Row.ContainsKey(address))
                    continue;

                var row = new DataGridViewRow();
                row.CreateCells(dataGridViewRegisters);
                row.Cells[0].Value = "0x" + address.ToString(addressFormat);
                row.Cells[1].Value = register.Name;
                // A read-only register cannot be typed into, and the same flag blocks bit clicks.
                row.Cells[ValueColumn].ReadOnly = register.AccessType == AccessType.Read;
                var rowInfo = new RowInfo { Address = address, Fields = VisibleFields(regMap, register) };
                row.Tag = rowInfo;
                for (int bit = 0; bit < 8; bit++)
                {
                    var field = rowInfo.Fields.FirstOrDefault(x => bit >= x.Offset && bit < x.Offset + x.Width);
                    // FirstOrDefault on a tuple yields a default with a null Name when no field
                    // covers the bit. Such bits are grayed out and ignore clicks.
                    if (field.Name == null)
                        row.Cells[BitColumn(bit)].Style.BackColor = Color.LightGray;
                    else
                        row.Cells[BitColumn(bit)].ToolTipText = field.Name;
                }
                ShowRegisterValue(row, register.Value);
                address_to_Row.Add(address, row);
            }
            // Rows are added in one batch after all of them are built, while updating is still
            // true.
            dataGridViewRegisters.Rows.AddRange(address_to_Row.Values.ToArray());
            updating = false;
        }

        /// <summary>
        /// Shows the map's value of one register; registers not shown here are ignored.
        /// </summary>
        public void UpdateRegisterValue(int address)
        {
            if (address_to_Row.TryGetValue(address, out DataGridViewRow row))
                ShowRegisterValue(row, EVKitGUI.RegMaps[RegisterSpace].Registers[address].Value);
        }

        public void UpdateRegisterValues()
        {
            foreach (int address in address_to_Row.Keys)
                UpdateRegisterValue(address);
        }

        private static int BitColumn(int bit)
        {
            // Bit 7 maps to column 3 and bit 0 to column 10.
            return FirstBitColumn + 7 - bit;
        }

        /// <summary>
        /// Bit-field pieces of the register, by their shown name (renamed fields show the new name).
        /// </summary>
        private List<(string Name, int Offset, int Width)> VisibleFields(RegMap regMap, IRegister register)
        {
            var fields = new List<(string Name, int Offset, int Width)>();
            foreach (BitField bitField in register.BitFields)
            {
                // A fragment is matched on its BaseName, so excluding or renaming the base covers
                // all its pieces.
                string baseName = (bitField as BitFieldFragment)?.BaseName ?? bitField.Name;
                if (!testMode && (regMap.ExcludedBitFields.Contains(baseName) || regMap.ExcludedBitFields.Contains(bitField.Name)))
                    continue;

                string name = bitField.Name;
                if (regMap.RenamedBitFields.TryGetValue(baseName, out string newName))
                    name = newName + name.Substring(baseName.Length);
                fields.Add((name, bitField.Offset, bitField.Width));
            }
            return fields;
        }

        private void ShowRegisterValue(DataGridViewRow row, byte value)
        {
            var rowInfo = (RowInfo)row.Tag;
            // Saved and restored rather than cleared, so a call made during RedrawRegMap leaves
            // the flag true for the rest of the redraw.
            bool wasUpdating = updating;
            updating = true;
            rowInfo.Value = value;
            row.Cells[ValueColumn].Value = "0x" + value.ToString("X2");
            for (int bit = 0; bit < 8; bit++)
                row.Cells[BitColumn(bit)].Value = ((value >> bit) & 1) == 1;
            // Each field is shifted down and masked to its width. For example, value 0xB4 with a
            // field at offset 4 and width 3 gives (0xB4 >> 4) & 0x7 = 0x3.
            row.Cells[FieldsColumn].Value = string.Join(", ", rowInfo.Fields.Select(x => x.Name + " = 0x" + ((value >> x.Offset) & ((1 << x.Width) - 1)).ToString("X")));
            updating = wasUpdating;
        }

        private void WriteRegister(DataGridViewRow row, byte value)
        {
            var rowInfo = (RowInfo)row.Tag;
            RegisterChanged?.Invoke(this, new RegisterChangedEventArgs(RegisterSpace, rowInfo.Address, value));
            // The row shows the written byte straight away, without reading it back.
            ShowRegisterValue(row, value);
        }

        /// <summary>
        /// A typed value (hex, with or without 0x) is written; anything else puts the old value back.
        /// </summary>
        private void dataGridViewRegisters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips programmatic changes, the header row and every column but Value.
            if (updating || e.RowIndex < 0 || e.ColumnIndex != ValueColumn)
                return;

            DataGridViewRow row = dataGridViewRegisters.Rows[e.RowIndex];
            string text = (row.Cells[ValueColumn].Value ?? "").ToString().Trim();
            // The 0x prefix is stripped because HexNumber parsing does not accept it. "0x1f"
            // becomes 0x1F, while "100" does not fit a byte and fails.
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);

            if (byte.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte value))
                WriteRegister(row, value);
            else
                ShowRegisterValue(row, ((RowInfo)row.Tag).Value);
        }

        /// <summary>
        /// A click on a bit that belongs to a shown bit field flips it.
        /// </summary>
        private void dataGridViewRegisters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the eight bit columns, 3 to 10, are handled.
            if (e.RowIndex < 0 || e.ColumnIndex < FirstBitColumn || e.ColumnIndex >= FieldsColumn)
                return;

            DataGridViewRow row = dataGridViewRegisters.Rows[e.RowIndex];
            var rowInfo = (RowInfo)row.Tag;
            // Inverse of BitColumn: column 3 gives bit 7 and column 10 gives bit 0.
            int bit = 7 - (e.ColumnIndex - FirstBitColumn);
            if (row.Cells[ValueColumn].ReadOnly || !rowInfo.Fields.Any(x => bit >= x.Offset && bit < x.Offset + x.Width))
                return;

            // XOR flips just the clicked bit: 0x05 with bit 1 clicked becomes 0x07.
            WriteRegister(row, (byte)(rowInfo.Value ^ (1 << bit)));
        }
    }
}
