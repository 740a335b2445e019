using CommManager;
using WelrevexStyle;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Deployment;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVKitGUILibrary.Properties;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        #region WelrevexTabPage Handling

        // A WelrevexTabPage that is not visible in a WelrevexTabControl are never rendered, so you can add TabPages to the
        // tabcontrol to be managed on a form but will not have an effect on the UI until the Visible property is
        // set to true. Make sure that the TabPage.Tag is set to the appropriate value that is intended to show it's
        // relative order in the tab control
        private void MakeTabPageVisible(TabPage tbPage)
        {
            IntPtr tempHandle = welrevexTabControlMain.Handle; //for some reason I need to access this property so the array is properly populated.

            int tbPageTag = Convert.ToInt32(tbPage.Tag);
            // If no page has a smaller Tag, the Tag itself is used as the index.
            int tbIndex = tbPageTag;

            foreach (TabPage tabPage in welrevexTabControlMain.TabPages)
            {
                // Existing Tags must fit in Int16 here, while the new page's Tag is read as Int32.
                // A null Tag converts to 0.
                int itbTag = Convert.ToInt16(tabPage.Tag);
                int tbIndexLocal = welrevexTabControlMain.TabPages.IndexOf(tabPage);

                // Pages are assumed to be ordered by Tag, and the new page goes right after the
                // last page with a smaller Tag. Example: tags 0, 2, 5 and a new Tag of 3 give
                // index 2, between 2 and 5.
                if (tbPageTag > itbTag)
                    tbIndex = tbIndexLocal + 1;
            }

            welrevexTabControlMain.TabPages.Insert(tbIndex, tbPage);
        }

        //returns the text from the Interface Firmware. Used to validate install and determine version
        private string readInterfaceFirmwareBanner()
        {
            string trimmedFWString = commManager.GetFirmwareBanner();

            logger.LogMessage(string.Format("Get Firmware Banner -> {0}" + Environment.NewLine, trimmedFWString), Logger.LogAction.bufMsg);

            return trimmedFWString;
        }

        #endregion WelrevexTabPage Handling

        #region TextBox Control Handling

        // When a text box control receives focus this function can be called to select the text portion of that control
        private void TextBoxSelectOnEnter(object comp)
        {
            TextBox tbPtr = (TextBox)comp;

            int selectCount = 0;
            int selectStart = 0;
            int maxLength = 0;

            // An odd MaxLength is rounded up to even. With MaxLength 5 the selection covers up to
            // 6 characters, and with a "0x" prefix that is start 2, count 4.
            if ((tbPtr.MaxLength % 2) > 0)
                maxLength = tbPtr.MaxLength + 1;
            else
                maxLength = tbPtr.MaxLength;

            // If the TextBox has 0x at the beginning of the text, we'll typically avoid selecting that entry if it's in a Hex TextBox.
            if (tbPtr.Text.Contains(@"0x"))
                selectStart = 2;
            else
                selectStart = 0;

            // "0x" anywhere in the text shifts the start by two, which assumes the prefix sits at
            // the front.
            selectCount = maxLength - selectStart;

            ((TextBox)comp).Select(selectStart, selectCount);
        }

        // validate a string matches the format 0x0e, 0xe, 0e, or e
        private bool ValidateHexEntry(ref string hexValue_str, bool sixteenBit = false)
        {
            // (0x)* accepts a missing or repeated prefix, with a lowercase x only. Up to four
            // digits always match: group 2 takes the first one or two, and group 3 takes the rest.
            Regex hex = new Regex(@"^(0x)*([0-9A-Fa-f]{1,2})([0-9A-Fa-f]{0,2})$");

            if (hex.IsMatch(hexValue_str))
            {
                Match m = hex.Match(hexValue_str);
                hexValue_str = m.Groups[2].Value;
                // Without sixteenBit the extra digits are dropped, so "1234" yields "0x12". With
                // it, "abc" yields "0xABC", since only a single digit gets padded.
                if (sixteenBit)
                    hexValue_str += m.Groups[3].Value;
                hexValue_str = hexValue_str.ToUpper();
                if (hexValue_str.Length == 1)
                    hexValue_str = "0" + hexValue_str;
                hexValue_str = "0x" + hexValue_str;
                return true;
            }
            else
            {
                // On failure hexValue_str is left as entered.
                MessageBox.Show(@"Invalid Entry. Please enter in the form of ""0x0e"", ""0xe"", ""0e"", or ""e""");
                return false;
            }
        }
        #endregion TextBox Control Handling

        #region Status Strip Write

        private void WriteToStatusStrip(string ssText, StatusStripMessageType ssIndex)
        {
            // StatusStripMessageType values are used as item indexes, so they must match the item
            // order.
            welrevexStatusStrip1.Items[(int)ssIndex].Text = ssText;
        }

        private void ClearStatusStripIndex(StatusStripMessageType ssIndex)
        {
            welrevexStatusStrip1.Items[(int)ssIndex].Text = "";
        }

        private void ClearStatusStrip()
        {
            // The strip must have at least four items.
            welrevexStatusStrip1.Items[0].Text = "";
            welrevexStatusStrip1.Items[1].Text = "";
            welrevexStatusStrip1.Items[2].Text = "";
            welrevexStatusStrip1.Items[3].Text = "";
        }

        #endregion

        #region Conditional Register Handling

        /// \brief Evaluate current register state and apply additional enable writes 
        ///        to register map push commands.
        ///        1) enable active condition
        ///        2) write registers
        ///        3) reverse active condition
        /// \param registerSpace select appopriate register space
        /// \param registerData where Item1 is register addreess and Item2 is data value
        /// \return list of registers grouped with the condition writes that precede them
        ///         conditionRestores: where conditionRestores.Item1 is register addreess and conditionRestores.Item2 is data value
        /// 
        private List<RegistersWithConditions> AddWriteConditions(RegisterSpace registerSpace, IEnumerable<(int, byte)> registerData, out List<(int, byte)> conditionRestores)
        {
            // The list is materialized once so First() and Count() below see the same snapshot the
            // loop walks.
            IEnumerable<int> addressesToWrite = registerData.Select(x => x.Item1).ToList();

            // Every condition any target address needs is collected up front. Each condition
            // register is read once here, before any write is planned.
            List<CommAccessCondition> registerConditionsList = RegMaps[registerSpace].WriteRegisterConditions.GetConditions(addressesToWrite);

            // create a dictionary of the conditions
            Dictionary<string, (int, byte)> conditionEnables = new Dictionary<string, (int, byte)>();
            Dictionary<string, (int, byte)> conditionActuals = new Dictionary<string, (int, byte)>();

            List<CommAccessCondition> activeConditions;

            foreach (CommAccessCondition condition in registerConditionsList)
            {
                _ = RegMaps[registerSpace].BitFields.TryGetValue(condition.BitFieldName, out IBitField bitField);
                ushort address = (ushort)((BitField)bitField).RegisterAddress;

                int offset = ((BitField)bitField).Offset;
                // The mask clears only this field's bits. For Width 2 and Offset 3, (2^2 - 1) << 3
                // = 0x18, so the mask keeps every bit except 0x18.
                int mask = ~(((int)Math.Pow(2, ((BitField)bitField).Width) - 1) << offset);

                byte registerValue;
                Comm_ReadByteAndLog(registerSpace, address, out registerValue, 0xFF);

                // The enable byte is the register as read, with the field replaced by ActiveValue.
                // Adding works like OR-ing because the field bits were just cleared, provided
                // ActiveValue fits in Width bits. Example: read 0xFF, offset 3, width 2,
                // ActiveValue 1 gives (0xFF & ~0x18) + 0x08 = 0xEF.
                conditionEnables[condition.BitFieldName] = new ValueTuple<int, byte>(address, (byte)((registerValue & mask) + (condition.ActiveValue << offset)));
                // The byte as read is kept so a condition is put back by rewriting the original
                // byte, not by inverting ActiveValue.
                conditionActuals[condition.BitFieldName] = new ValueTuple<int, byte>(address, registerValue);
            }

            // initialization - assume the first register has the correct starting conditions
            activeConditions = RegMaps[registerSpace].WriteRegisterConditions.GetConditions(addressesToWrite.First());
            List<RegistersWithConditions> returnedRegisters = new List<RegistersWithConditions>();

            // push the enables for the first register
            List<(int, byte)> registers = new List<(int, byte)>();
            foreach (CommAccessCondition condition in activeConditions)
            {
                registers.Add(conditionEnables[condition.BitFieldName]);
            }

            // push the data registers
            List<(int, byte)> dataRegisters = new List<(int, byte)>();
            List<CommAccessCondition> nextConditions;
            int registersDone = 0;

            foreach ((int, byte) register in registerData)
            {
                // Update the next set of conditions
                nextConditions = RegMaps[registerSpace].WriteRegisterConditions.GetConditions(register.Item1);
                // Initialize the list of conditions to enable
                List<CommAccessCondition> conditionsToEnable = nextConditions.Where(x => activeConditions.Contains(x) == false).ToList();
                List<CommAccessCondition> conditionsToReverse = activeConditions.Where(x => nextConditions.Contains(x) == false).ToList();

                // if the Address where we are trying to save is not in the Active Conditions, set the condition up for the next pass through the loop.
                if (conditionsToEnable.Count > 0 || conditionsToReverse.Count > 0)
                {
                    // A change in the needed condition set closes the current group, which holds
                    // its condition writes plus the data writes gathered under them. The next
                    // group starts with the new enables first and the restores of conditions no
                    // longer needed second.
                    returnedRegisters.Add(new RegistersWithConditions(registers, dataRegisters));
                    dataRegisters = new List<(int, byte)>();

                    registers = new List<(int, byte)>();
                    // first enable the new conditions
                    foreach (CommAccessCondition condition in conditionsToEnable)
                    {
                        registers.Add(conditionEnables[condition.BitFieldName]);
                    }
                    // next reverse the destructable conditions
                    // use the actual value, not the reversal
                    foreach (CommAccessCondition condition in conditionsToReverse)
                    {
                        registers.Add(conditionActuals[condition.BitFieldName]);
                    }
                    
                    // update conditions
                    activeConditions = nextConditions;
                }

                // Writing a register that holds a condition field would overwrite that field with
                // the caller's byte.
                if (conditionEnables.Select(x => x.Value.Item1).Contains(register.Item1))
                {
                    // we are going to write to a register that contains condition, make sure we aren't stepping on the condition bit
                    string bitFieldName = conditionEnables.Where(x => x.Value.Item1 == register.Item1).First().Key;

                    _ = RegMaps[registerSpace].BitFields.TryGetValue(bitFieldName, out IBitField bitField);
                    int offset = ((BitField)bitField).Offset;
                    int mask = ~(((int)Math.Pow(2, ((BitField)bitField).Width) - 1) << offset);
                    // The active value comes from every condition collected above, since this
                    // condition need not be active for the register being written.
                    int value = registerConditionsList.Where(x => x.BitFieldName == bitFieldName).First().ActiveValue;

                    // The stored enable and actual bytes now follow the caller's data. Later
                    // enables keep the new data bits, and the final restore writes the caller's
                    // byte rather than the value read earlier.
                    conditionEnables[bitFieldName] = new ValueTuple<int, byte>(register.Item1, (byte)((register.Item2 & mask) + (value << offset)));
                    conditionActuals[bitFieldName] = new ValueTuple<int, byte>(register.Item1, (byte)(register.Item2));

                    if (activeConditions.Select(x => x.BitFieldName).Contains(bitFieldName))
                    {
                        // While the condition is active, the data byte goes out with the condition
                        // field forced to its active value.
                        dataRegisters.Add((register.Item1, conditionEnables[bitFieldName].Item2));
                    }
                    else
                    {
                        dataRegisters.Add(register);
                    }
                }
                else
                {
                    dataRegisters.Add(register);
                }

                // Ensure the last write is captured when it needs complex reversals on a list of registers,
                // once: counted by position, as the last address may also appear earlier in the list
                if (++registersDone == addressesToWrite.Count())
                    returnedRegisters.Add(new RegistersWithConditions(registers, dataRegisters));
            }

            conditionRestores = new List<(int, byte)>();
            foreach (CommAccessCondition condition in activeConditions)
            {
                conditionRestores.Add(conditionActuals[condition.BitFieldName]);
            }
            // Restores cover only the conditions still active after the last group. They are
            // reversed so they run in the opposite order to the condition list.
            conditionRestores.Reverse();

            return returnedRegisters;
        }

        private List<RegistersWithConditions> AddReadConditions(RegisterSpace registerSpace, IEnumerable<int> addresses, out List<(int, byte)> conditionRestores)
        {
            Dictionary<string, (int, byte)> conditionEnables = new Dictionary<string, (int, byte)>();
            Dictionary<string, (int, byte)> conditionActuals = new Dictionary<string, (int, byte)>();

            foreach (CommAccessCondition condition in RegMaps[registerSpace].ReadRegisterConditions.GetConditions(addresses))
            {
                // Condition fields are looked up in DUTRegMap and read from the AUDINT register
                // space, whatever registerSpace is.
                _ = DUTRegMap.BitFields.TryGetValue(condition.BitFieldName, out IBitField bitField);
                ushort address = (ushort)((BitField)bitField).RegisterAddress;

                int offset = ((BitField)bitField).Offset;
                int mask = ~(((int)Math.Pow(2, ((BitField)bitField).Width) - 1) << offset);

                Comm_ReadByteAndLog(RegisterSpace.DUT, address, out byte registerValue, 0xFF);

                conditionEnables[condition.BitFieldName] = new ValueTuple<int, byte>(address, (byte)((registerValue & mask) + (condition.ActiveValue << offset)));
                conditionActuals[condition.BitFieldName] = new ValueTuple<int, byte>(address, registerValue);
            }

            List<int> addressList = addresses.ToList();
            // initialization - assume the first register has the correct starting conditions
            List<CommAccessCondition> currentConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(addressList.First());

            List<RegistersWithConditions> returnedRegisters = new List<RegistersWithConditions>();

            // push the enables for the first register
            List<CommAccessCondition> registerConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(addressList.First());
            List<(int, byte)> registers = new List<(int, byte)>();
            foreach (CommAccessCondition condition in registerConditions)
            {
                registers.Add(conditionEnables[condition.BitFieldName]);
            }

            int startIndex = 0;
            for (int i = 0; i < addressList.Count; i++)
            {
                int address = addressList[i];
                registerConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(address);

                // first enable the new conditions
                List<CommAccessCondition> conditionsToEnable = registerConditions.Where(x => currentConditions.Contains(x) == false).ToList();

                // next reverse the destructable conditions
                // use the actual value, not the reversal
                List<CommAccessCondition> conditionsToReverse = currentConditions.Where(x => registerConditions.Contains(x) == false).ToList();

                if (conditionsToEnable.Count > 0 || conditionsToReverse.Count > 0)
                {
                    currentConditions.AddRange(conditionsToEnable);
                    currentConditions.RemoveAll(x => conditionsToReverse.Contains(x));
                    List<(int, byte)> dataRegisters = new List<(int, byte)>();
                    // Addresses from startIndex up to but not including i share the previous
                    // condition writes. IndexOf returns the first occurrence, so a repeated
                    // address is placed by its first position.
                    foreach (int addr in addressList.Where(x => addressList.IndexOf(x) >= startIndex && addressList.IndexOf(x) < i))
                    {
                        // Reads carry no data, so 0x00 only fills the byte slot of the pair.
                        dataRegisters.Add((addr, 0x00));
                    }
                    startIndex = i;
                    returnedRegisters.Add(new RegistersWithConditions(registers, dataRegisters));
                    registers = new List<(int, byte)>();
                    foreach (CommAccessCondition condition in conditionsToEnable)
                    {
                        registers.Add(conditionEnables[condition.BitFieldName]);
                    }

                    // use the actual value, not the reversal
                    foreach (CommAccessCondition condition in conditionsToReverse)
                    {
                        registers.Add(conditionActuals[condition.BitFieldName]);
                    }
                }
                if (i == (addressList.Count - 1))
                {
                    // On the last address, the remaining run from startIndex through i becomes
                    // the final group, which is the last address alone when its conditions changed.
                    List<(int, byte)> dataRegisters = new List<(int, byte)>();
                    // Grab the last bit of the dataset
                    foreach (int addr in addressList.Where(x => addressList.IndexOf(x) >= startIndex && addressList.IndexOf(x) <= i))
                    {
                        dataRegisters.Add((addr, 0x00));
                    }
                    returnedRegisters.Add(new RegistersWithConditions(registers, dataRegisters));
                }
            }

            conditionRestores = new List<(int, byte)>();
            // Restores cover every condition still active after the last group, whichever group
            // enabled it. Each is the byte originally read, and the list is reversed so they undo
            // in opposite order.
            foreach (CommAccessCondition condition in currentConditions)
            {
                conditionRestores.Add(conditionActuals[condition.BitFieldName]);
            }
            conditionRestores.Reverse();

            return returnedRegisters;
        }

        #endregion Conditional Register Handling

        #region High Level Device Handling

        // This function takes the revID obtained by DUT_Connect and updates the appropriate locations
        //    -Updates the DUTRegMap.BitField
        //    -Updates the DUT_RegMap_Form register box
        //    -Updates the type designation of the DUT Personality RegMap tab  
        //    -Updates the status bar
        //    -Calls ReDraw the registers with the new revision letter if needed
        //    -Calls blockDiagramForm.IfCheck
        private void UpdateDisplayedRevID(byte newRevID)
        {
            // In group address mode no single revision applies, so only the mode is shown.
            if (ActiveCommAddress == GroupCommAddress)
            {
                WriteToStatusStrip(Application.ProductName + " Group Address Mode", StatusStripMessageType.Hardware);
                return;
            }
            // ReadRevID returns 0xFF for the group address or when RevIDAddress is -1, so that
            // value leaves the shown revision unchanged.
            if (newRevID == 0xFF)
                return;

            DUTRegMap.SetRegister(RevIDAddress, newRevID);
            registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(RevIDAddress));

            blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());

            WriteToStatusStrip(string.Format(Application.ProductName + ", RevID (0x{0:X2})", newRevID), StatusStripMessageType.Hardware);

            // The register map is redrawn and reread only when the revision differs from the one
            // last shown.
            if (displayedREVID != newRevID)
            {
                displayedREVID = newRevID;
                RedrawRegMap(RegisterSpace.DUT);
                // The redrawn map holds the file's POR values, so the REVID just read is put back.
                DUTRegMap.SetRegister(RevIDAddress, newRevID);
                buttonReadAll_Click(this, EventArgs.Empty);
            }
        }

        private void UpdateDevID(List<byte> devIDs)
        {
            if (ActiveCommAddress == GroupCommAddress)
                return;
            for (int i = 0; i < devIDs.Count; i++)
            {
                byte id = devIDs[i];
                if (id != 0xFF)
                {
                    DUTRegMap.SetRegister(DevIDAddresses[i], id);
                    registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(DevIDAddresses[i]));
                }
            }
        }
        #region Device Specific Helpers

        private byte ReadRevID(byte devAddr)
        {
            if (devAddr == GroupCommAddress)
                return 0xFF;
            byte origCommAddress = ActiveCommAddress;
            // ActiveCommAddress points at devAddr only for this read and is restored after, so the
            // caller's selected device does not change.
            ActiveCommAddress = devAddr;

            // Attempt to read the REVID Register and parse the retuned value
            byte revID;
            // A RevIDAddress of -1 marks a device with no revision register, and 0xFF then stands
            // for an unknown revision.
            if (RevIDAddress != -1)
                Comm_ReadByteAndLog(RegisterSpace.DUT, RevIDAddress, out revID, 0xFF);
            else
                revID = 0xFF;
            
            // reset to original address
            ActiveCommAddress = origCommAddress;

            #region Build shared local UninitDict dictionary containing UNINITIALIZED conditions on program start
            // Only the latest revision read for each address is kept.
            if (dict_I2C_ADDR_TO_REVID.ContainsKey(devAddr))
                dict_I2C_ADDR_TO_REVID[devAddr] = revID;
            else
                dict_I2C_ADDR_TO_REVID.Add(devAddr, revID);
            #endregion

            return revID;
        }

        private List<byte> ReadDevID(byte devAddr)
        {
            // The group address has no single ID, so callers get null rather than an empty list.
            if (devAddr == GroupCommAddress)
                return null;
            List<byte> ids = new List<byte>();
            foreach (int devIDaddr in DevIDAddresses)
            {
                // ID address entries of 0xFF are skipped and produce no byte.
                if (devIDaddr != 0xFF)
                {
                    Comm_ReadByteAndLog(RegisterSpace.DUT, devIDaddr, out byte id, 0xFF);

                    #region Build shared local UninitDict dictionary containing UNINITIALIZED conditions on program start
                    // Each call appends to the list already stored for devAddr, so repeated reads
                    // of one address accumulate entries.
                    if (dict_I2C_ADDR_TO_DEVID.ContainsKey(devAddr))
                        dict_I2C_ADDR_TO_DEVID[devAddr].Add(id);
                    else
                        dict_I2C_ADDR_TO_DEVID.Add(devAddr, new List<byte> { id });
                    #endregion

                    ids.Add(id);
                }
            }
            return ids;
        }

        #endregion
        #endregion

        private void ShowAI2GUI()
        {
        }

        private void ShowAI3GUI()
        {
            if (AI3GUI == null)
            {
                AI3GUI = new AUDINT003Interface.MainForm(commManager.AUDINT3, AI3SupplyLimits);
                // Closing disposes the window and clears the field, so the next call builds a
                // fresh window instead of showing a disposed form.
                AI3GUI.FormClosing += (sender, e) =>
                {
                    AI3GUI.Dispose();
                    AI3GUI = null;
                };
            }
            // Only one window exists at a time, and a second request brings it forward.
            if (AI3GUI.Visible)
                AI3GUI.BringToFront();
            else
            {
                AI3GUI.StartPosition = StartPosition;
                AI3GUI.Show();
            }
        }

        private void ShowAI4GUI()
        {
            if (AI4GUI == null)
            {
                AI4GUI = new AUDINT4Interface.MainForm(commManager.AUDINT4, AI4SupplyLimits);
                // The same single-window rule applies as for the AUDINT3 window.
                AI4GUI.FormClosing += (sender, e) =>
                {
                    AI4GUI.Dispose();
                    AI4GUI = null;
                };
            }
            if (AI4GUI.Visible)
                AI4GUI.BringToFront();
            else
            {
                AI4GUI.StartPosition = StartPosition;
                AI4GUI.Show();
            }
        }

        #region Base Handling
        #region MainForm Event Handlers

        private void MainForm_Load(object sender, EventArgs e)
        {
            // base
            #region Read REVID & update block diagram
            if (!Settings.Default.DisableSplash)
            {
                splashScreen.EnableTimer = true;
                // The splash is modal, so connecting and the register read wait until it closes.
                splashScreen.ShowDialog(this);
            }
            if (ReleaseNotesFileName != null)
                releaseNotesToolStripMenuItem.Visible = true;

            welrevexTabControlMain.SelectedIndex = 0;
            DUT_Connect();
            #endregion
            #region Trigger read all registers if not disabled
            // This runs after DUT_Connect so the read goes to the connected device; in demo mode Read All
            // is disabled and skipped.
            if (buttonReadAll.Enabled)
                buttonReadAll_Click(this, EventArgs.Empty); // read all registers after establishing the connection
            #endregion
        }

        #endregion

        #region SWD, I2C, & USB to GUI event handlers

        private void commManager_BoardsChanged(object sender, EventArgs e)
        {
            // Board changes that arrive while the form is not visible do not trigger a reconnect.
            if (!Visible) // ignore if not visible
                return;
            // If this event comes from another thread, it will need to be invoked.
            if (InvokeRequired)
                Invoke((Action)DUT_Connect);
            else
                DUT_Connect();
        }

        #endregion SWD, I2C, & USB to GUI event handlers

        #region GUI to (SWD, I2C, & USB) & GUI event handlers

        // Write bitfield to EVKit
        private void BlockDiagramForm_BitFieldChanged(object sender, string name, int value, RegisterSpace registerSpace)
        {
            var regMap = RegMaps[registerSpace];
            // The map is updated first. Each register holding part of the field is then written
            // with the map's whole register byte, so other fields in that register go out with
            // their cached values.
            regMap.SetBitField(name, value);
            foreach (int address in regMap.BitFields[name].RegisterAddresses)
            {
                Comm_WriteByteAndLog(registerSpace, address, regMap.Registers[address].Value);
                foreach (RegisterMapForm registerMapForm in registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList())
                    registerMapForm.UpdateRegisterValue(address);
            }

            // Interrupt fields also refresh the interrupt panel.
            if (RegMaps[registerSpace].IRQBitFields.ContainsKey(name))
                interruptStatusForm?.UpdatePanel();
        }

        // Read bitfield from EVKit
        private bool BlockDiagramForm_RequestBitFieldRead(object sender, string name, out int value, RegisterSpace registerSpace)
        {
            IBitField bitField = RegMaps[registerSpace].BitFields[name];

            bool revertAccess = false;
            // Factory-test fields are read only after the device is put in test mode; an address
            // with no test-mode entry (none selected) counts as not in test mode.
            if (bitField.AudienceLevel == AudienceLevel.FACTORY_TEST && !(DevAddr_to_TestMode.TryGetValue(ActiveCommAddress, out bool inTestMode) && inTestMode))
            {
                EnterDeviceTestMode();
                // This is true only if entering test mode took effect, so test mode is left
                // afterwards only when this call entered it.
                revertAccess = DevAddr_to_TestMode[ActiveCommAddress];
            }

            foreach (var address in bitField.RegisterAddresses.Reverse())
            {
                Comm_ReadByteAndLog(registerSpace, address, out byte regValue);

                RegMaps[registerSpace].SetRegister(address, regValue);
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(x => x.UpdateRegisterValue(address));
            }

            if (revertAccess)
                ExitDeviceTestMode();

            if (RegMaps[registerSpace].IRQBitFields.ContainsKey(name))
                interruptStatusForm?.UpdatePanel();

            // The value is taken from the map after the reads, so it reflects the bytes just read.
            value = (int)RegMaps[registerSpace].BitFields[name].Value;
            return true;
        }

        private void BlockDiagramForm_I2CGroupAddressEnableChanged(object sender, bool enableStatus)
        {
            // something changed device addresses so we need to rebuild the group address dropdown list
            comboBoxActiveDeviceAddress.Items.Clear();
            // The list is rebuilt from scratch and holds only addresses that answer.
            foreach (byte i2cAddress in ValidDUTAddresses)
            {
                // validate new devices present
                if (commManager.DevicePresent(RegisterSpace.DUT, i2cAddress) == true)
                {
                    comboBoxActiveDeviceAddress.Items.Add("0x" + i2cAddress.ToString("X2"));
                }
            }
            // update the presence of the group address
            groupAddressModeEnabled = comboBoxActiveDeviceAddress.Items.Contains("0x" + GroupCommAddress.ToString("X2"));

            // The group address may no longer be listed, so the first listed device becomes
            // active.
            if (ActiveCommAddress == GroupCommAddress)
            {
                ActiveCommAddress = Convert.ToByte(comboBoxActiveDeviceAddress.Items[0].ToString().Replace("0x", ""), 16);
                comboBoxActiveDeviceAddress.SelectedIndex = 0;
                blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());
                WriteToStatusStrip($"Active Device: 0x{ActiveCommAddress:X2}", StatusStripMessageType.Hardware);
            }
            else
            {
                // Items are strings in the same "0x" plus two hex digit form, so this selects the
                // matching entry.
                comboBoxActiveDeviceAddress.SelectedItem = "0x" + ActiveCommAddress.ToString("X2");
                blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());
            }
        }

        private void BlockDiagramForm_MCLKChanged(object sender, double frequency)
        {
            // Only the AUDINT_4 interface takes an MCLK frequency, and other interfaces ignore the
            // change.
            if (commManager.ActiveInterfaceType == CommInterfaceType.AUDINT4)
                commManager.AUDINT4.SetMclkFrequency(frequency, ref frequency);
        }
        private void RegMap_RegisterChanged(object sender, RegisterChangedEventArgs e)
        {
            RegMap registerMap = RegMaps[e.registerSpace];
            registerMap.SetRegister(e.address, e.value);

            List<string> bitFieldNames = new List<string>();
            foreach (var bitField in registerMap.Registers[e.address].BitFields)
            {

                // Fragments are reported by their base name so the block diagram updates the whole
                // field.
                if (bitField is BitFieldFragment frag)
                    bitFieldNames.Add(frag.BaseName);
                else
                    bitFieldNames.Add(bitField.Name);
            }
            blockDiagramForm?.UpdateBitFields(bitFieldNames, e.registerSpace);

            // The map and block diagram are updated before the device write.
            Comm_WriteByteAndLog(e.registerSpace, e.address, e.value);

        }
        #endregion SWD, I2C, & USB GUI Handling

        #endregion Base Handling
    }
}
