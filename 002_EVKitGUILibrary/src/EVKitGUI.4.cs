/*
 * Handles the main form's menu items and buttons: help links, release notes and the about box,
 * enable and reset bit shortcuts, choosing the active device, connect and disconnect, Read All,
 * Write All, device test mode, a temperature read and saving register settings to a configuration
 * file. The register shortcuts first change the in-memory register map, then refresh the open DUT
 * register map forms, then send the whole register byte through Comm_WriteByteAndLog. Read All and
 * Write All go through the register spaces present in RegMaps in the order AUDINT, SWMaster, DUT,
 * and then refresh the views from the maps. ActiveCommAddress, set by the device dropdown, is
 * shared state: the read, test mode and status handlers all check it, and so do the group address
 * checks.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Deployment.Application;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using CommManager;
using RegisterMapTypes;
using WelrevexStyle;
namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        #region Event Handlers
        private void boardTrackerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null or empty link means none is set for this product, so a message is shown
            // instead of starting an empty process.
            if (string.IsNullOrEmpty(BoardTrackerWebLink))
            {
                MessageBox.Show("This link is not implemented");
                return;
            }
            OpenWebLink(BoardTrackerWebLink);
        }
        /// <summary>
        /// Works like the board tracker entry: a null or empty link shows a message instead of
        /// opening anything.
        /// </summary>
        private void regmapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(RegmapWebLink))
            {
                MessageBox.Show("This link is not implemented");
                return;
            }
            OpenWebLink(RegmapWebLink);
        }
        /// <summary>
        /// Follows the same null-or-empty check as the other link entries before calling
        /// OpenWebLink.
        /// </summary>
        private void eVKitHardwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(EvkitHardwareWebLink))
            {
                MessageBox.Show("This link is not implemented");
                return;
            }
            OpenWebLink(EvkitHardwareWebLink);
        }
        private void revisionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In GUI test mode the internal release notes are shown instead of the public ones.
            // The resource name is the product name, a dot, then the file name.
            // GetManifestResourceStream returns null when no embedded resource has that name.
            string releaseNotesFileName = GUITestMode ? ReleaseNotesInternalFileName : ReleaseNotesFileName;
            ReleaseNotesForm releaseNotesForm = new ReleaseNotesForm(Assembly.GetEntryAssembly().GetManifestResourceStream(Application.ProductName + "." + releaseNotesFileName));
            releaseNotesForm.Show();
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the existing splash screen instance. The OK button is shown and its timer is
            // turned off so the user can close it. ShowDialog blocks until it is closed.
            splashScreen.btn_OK.Visible = true;
            splashScreen.EnableTimer = false;
            splashScreen.ShowDialog();
        }

        // EN shortcuts
        private void buttonSWEN0_Click(object sender, EventArgs e)
        {
            // Sets the enable bit field to 0 in the DUT map, then looks up the register that holds
            // it through the bit field's RegisterAddress. The whole register byte is written, so
            // the other bits in it go out with their cached map values, not values read back from
            // the device.
            DUTRegMap.BitFields.TryGetValue(ENBitName, out IBitField ENBitField);
            DUTRegMap.SetBitField(ENBitName, 0);
            IRegister reg = DUTRegMap.Registers[((BitField)ENBitField).RegisterAddress];
            registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(reg.Address));
            Comm_WriteByteAndLog(RegisterSpace.DUT, reg.Address, reg.Value);
            blockDiagramForm.UpdateBitField(ENBitName, RegisterSpace.DUT);
            UpdateGUIENState();
        }
        private void buttonSWEN1_Click(object sender, EventArgs e)
        {
            // Same sequence as the EN0 shortcut but sets the enable bit to 1. Because the map is
            // updated before the write, the forms show the new value even if the bus write fails.
            DUTRegMap.BitFields.TryGetValue(ENBitName, out IBitField ENBitField);
            DUTRegMap.SetBitField(ENBitName, 1);
            IRegister reg = DUTRegMap.Registers[((BitField)ENBitField).RegisterAddress];
            registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(reg.Address));
            Comm_WriteByteAndLog(RegisterSpace.DUT, reg.Address, reg.Value);
            blockDiagramForm.UpdateBitField(ENBitName, RegisterSpace.DUT);
            UpdateGUIENState();
        }

        // Dropdown box to select the active DUT
        private void comboBoxActiveDeviceAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection stores 0xFF as the active address and shows a placeholder label.
            if (comboBoxActiveDeviceAddress.Text == "")
            {
                ActiveCommAddress = 0xFF;
                blockDiagramForm?.SetAddrLabel("0x__");
            }
            else
            {
                // Strips the "0x" prefix and parses the rest as hexadecimal. For example, "0x4A"
                // becomes "4A", which is 74 (0x4A) as a byte. The status strip then shows it again
                // in two-digit uppercase hex.
                ActiveCommAddress = Convert.ToByte(comboBoxActiveDeviceAddress.SelectedItem.ToString().Replace("0x", ""), 16);
                blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());
                WriteToStatusStrip(string.Format("Active Device: 0x{0}", ActiveCommAddress.ToString("X2")), StatusStripMessageType.Hardware);
            }


            // A RevIDAddress of -1 means no revision register is tracked. Otherwise the cached
            // revision for this address is shown only if one was recorded.
            if (RevIDAddress != -1 && dict_I2C_ADDR_TO_REVID.ContainsKey(ActiveCommAddress))
                UpdateDisplayedRevID(dict_I2C_ADDR_TO_REVID[ActiveCommAddress]);

            // The icon is yellow only when the address has an entry that is true; a missing entry
            // shows grey.
            if (DevAddr_to_TestMode.ContainsKey(ActiveCommAddress))
                pictureBoxDevTestModeState.Image = DevAddr_to_TestMode[ActiveCommAddress] ? Properties.Resources.YellowStatus_15px : Properties.Resources.GreyStatus_15px;
            else
                pictureBoxDevTestModeState.Image = Properties.Resources.GreyStatus_15px;

            // When group write mode is on and this device belongs to the group, every read control
            // is disabled and the group label is shown.
            if (groupWriteModeForm.GroupModeEnabled && groupWriteModeForm.GroupAddresses.Contains(ActiveCommAddress)) // Check for group mode
            {
                labelGroupConfig.Visible = true;
                welrevexButtonRead.Enabled = false;
                buttonReadAll.Enabled = false;
                readAllToolStripMenuItem.Enabled = false;
                readRevIDToolStripMenuItem.Enabled = false;
                readDevIDToolStripMenuItem.Enabled = false;
            }
            else
            {
                // Selecting the group address itself also disables reads, including reads from the
                // interrupt status form. Any other address turns them back on.
                if (groupAddressModeEnabled && ActiveCommAddress == GroupCommAddress)
                {
                    labelGroupAddressEnabled.Visible = true;
                    buttonReadAll.Enabled = false;
                    welrevexButtonRead.Enabled = false;
                    interruptStatusForm?.SetReadEnable(false);
                    WriteToStatusStrip("Device Read Disabled", StatusStripMessageType.Alert);
                }
                else
                {
                    labelGroupAddressEnabled.Visible = false;
                    buttonReadAll.Enabled = true;
                    welrevexButtonRead.Enabled = true;
                    interruptStatusForm?.SetReadEnable(true);
                    WriteToStatusStrip("Device Read Enabled", StatusStripMessageType.Alert);
                }

                // Whichever inner branch ran, the group config label is hidden and the menu read
                // items are enabled again.
                labelGroupConfig.Visible = false;
                readAllToolStripMenuItem.Enabled = true;
                readRevIDToolStripMenuItem.Enabled = true;
                readDevIDToolStripMenuItem.Enabled = true;
            }
        }

        // User button to press "connect"/"disconnect
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // Dispatches on the button caption. Any caption other than these two exact strings
            // does nothing.
            if (buttonConnect.Text == "Connect")
            {
                DUT_Connect();
            }
            else if (buttonConnect.Text == "Disconnect")
            {
                DUT_Disconnect();
            }
        }

        // User button to press "Read All"
        private void buttonReadAll_Click(object sender, EventArgs e)
        {
            bool ReadAllSuccessful;
            // The MCLK frequency is read and shown before the group address check, so it updates
            // even when the register reads are skipped.
            if (commManager.ActiveInterfaceType == CommInterfaceType.AUDINT4)
            {
                double MCLK = 0;
                commManager.AUDINT4.GetMclkFrequency(ref MCLK);
                blockDiagramForm?.UpdateMCLK(MCLK);
            }
            // No registers are read while the group address is active.
            if (ActiveCommAddress == GroupCommAddress) return;

            // The progress bar's value is saved here and put back at the end. DoEvents lets the
            // bar repaint while the reads block the UI thread.
            int toolStripProgressBar1_Value_Saved = toolStripProgressBar1.Value;
            int toolStripProgressBar1_Max = toolStripProgressBar1.Maximum;
            toolStripProgressBar1.Value = 0;
            Application.DoEvents();
            // Each read result is ANDed in, so a single failed read in any space marks the whole
            // Read All as failed.
            ReadAllSuccessful = true;

            if (RegMaps.ContainsKey(RegisterSpace.AUDINT)) // I2C or SPI Controller
            {
                // Perform the read on the full range. When addressing these SERIALINTERFACE's, we support
                // extra high-offset registers that are reported in the model file but should not be read 
                // when performing a "Read All". Users may still read these when they consider it applicable.
                List<int> RegAddrs = RegMaps[RegisterSpace.AUDINT].AllRegisterAddresses.ToList();
                // Excluded registers are read only in GUI test mode.
                if (!GUITestMode)
                    RegAddrs = RegAddrs.Where(x => !RegMaps[RegisterSpace.AUDINT].ExcludedRegisters.Contains(x)).ToList();

                // Every returned value is stored into the AUDINT map. The forms are refreshed
                // later from the map, not from this list.
                ReadAllSuccessful &= Comm_ReadBytesAndLog(RegisterSpace.AUDINT, RegAddrs, out List<(int RegisterAddress, byte ReadValue)> readValues);

                foreach (var r in readValues)
                {
                    RegMaps[RegisterSpace.AUDINT].SetRegister(r.RegisterAddress, r.ReadValue);
                }
            }
            if (RegMaps.ContainsKey(RegisterSpace.SWMaster)) // PGAx
            {
                // The SWMaster space is read the same way, but with an extra argument passed to
                // the read call.
                List<int> RegAddrs = RegMaps[RegisterSpace.SWMaster].AllRegisterAddresses.ToList();

                if (!GUITestMode)
                    RegAddrs = RegAddrs.Where(x => !RegMaps[RegisterSpace.SWMaster].ExcludedRegisters.Contains(x)).ToList();
                ReadAllSuccessful &= Comm_ReadBytesAndLog(RegisterSpace.SWMaster, RegAddrs, out List<(int RegisterAddress, byte ReadValue)> readValues, 0x6A);
                foreach (var r in readValues)
                {
                    RegMaps[RegisterSpace.SWMaster].SetRegister(r.RegisterAddress, r.ReadValue);
                }
            }
            if (RegMaps.ContainsKey(RegisterSpace.DUT)) // Audio CODEC
            {
                IEnumerable<int> relevantRegisterAddresses;
                // The DUT address set starts with all registers in GUI test mode and with only the
                // non-test registers otherwise. The revision register and any device ID registers
                // are always left out of Read All.
                if (GUITestMode)
                {
                    if(DevIDAddresses.Count() > 0)
                        relevantRegisterAddresses = DUTRegMap.AllRegisterAddresses.Where(x => x != RevIDAddress && !DevIDAddresses.Contains(x));
                    else
                        relevantRegisterAddresses = DUTRegMap.AllRegisterAddresses.Where(x => x != RevIDAddress);
                }
                else
                {
                    if(DevIDAddresses.Count() > 0)
                        relevantRegisterAddresses = DUTRegMap.NonTestRegisterAddresses.Where(x => x != RevIDAddress && !DevIDAddresses.Contains(x));
                    else
                        relevantRegisterAddresses = DUTRegMap.NonTestRegisterAddresses.Where(x => x != RevIDAddress);
                }
                    

                // Outside test mode, excluded registers are also removed. ToList evaluates the
                // filter at this point instead of later.
                if(!GUITestMode)
                    relevantRegisterAddresses = relevantRegisterAddresses.Where(x => !RegMaps[RegisterSpace.DUT].ExcludedRegisters.Contains(x)).ToList();

                //deal with register ordering requirement
                List<RegistersWithConditions> readConditions = AddReadConditions(RegisterSpace.DUT, relevantRegisterAddresses, out List<(int RegisterAddress, byte WriteValue)> newConditions);

                WriteToStatusStrip("Reading Registers", StatusStripMessageType.Alert);
                Application.DoEvents();

                List<(int RegisterAddress, byte ReadValue)> readValues = new List<(int RegisterAddress, byte ReadValue)>();

                foreach (RegistersWithConditions r in readConditions)
                {
                    foreach (var c in r.Conditions)
                    {//write condition(s)
                        // Each condition is written to the device and copied into the map, so the
                        // map matches the device state the next group is read under.
                        Comm_WriteByteAndLog(RegisterSpace.DUT, c.RegisterAddress, c.WriteValue);
                        DUTRegMap.SetRegister(c.RegisterAddress, c.WriteValue);
                    }
                    // The enable state display is refreshed after each group's condition writes.
                    UpdateGUIENState();
                    {//read registers
                        ReadAllSuccessful &= Comm_ReadBytesAndLog(RegisterSpace.DUT, r.Registers.Select(x => x.RegisterAddress).ToList(), out List<(int RegisterAddress, byte ReadValue)> tmpReadValues);
                        readValues.AddRange(tmpReadValues);
                    }
                }

                // Read values are stored into the map only after all groups have been read, so a
                // condition write cannot overwrite a value read earlier in the loop.
                foreach (var r in readValues)
                {
                    DUTRegMap.SetRegister(r.RegisterAddress, r.ReadValue);
                }

                foreach (var c in newConditions)
                {//put conditions back to normal
                    // Restoring writes go to both the device and the map. Their values therefore
                    // replace any value read for the same address.
                    Comm_WriteByteAndLog(RegisterSpace.DUT, c.RegisterAddress, c.WriteValue);
                    DUTRegMap.SetRegister(c.RegisterAddress, c.WriteValue);
                }
            }

            if (!ReadAllSuccessful)
                WriteToStatusStrip("Read All Fail", StatusStripMessageType.Alert);
            else
                WriteToStatusStrip("Read All Successful", StatusStripMessageType.Alert);
            // The bar steps through fixed fractions of its maximum, then returns to its saved
            // value. With a maximum of 100 it shows 50, 75, 85 and 100.
            toolStripProgressBar1.Value = (int)(toolStripProgressBar1_Max * 0.5);
            Application.DoEvents();

            // Update the register forms from the register map instances we just read into
            toolStripProgressBar1.Value = (int)(toolStripProgressBar1_Max * 0.75);
            Application.DoEvents();
            // Every open register map form is refreshed, not only the DUT ones, because all three
            // spaces may have changed.
            registerMapForms?.ToList().ForEach(x => x.UpdateRegisterValues());

            blockDiagramForm?.UpdateAllBitFields();
            UpdateGUIENState();
            toolStripProgressBar1.Value = (int)(toolStripProgressBar1_Max * 0.85);
            Application.DoEvents();
            // Runs last, after the block diagram and enable state refresh, so the interrupt panel
            // reflects the freshly read map.
            interruptStatusForm?.UpdatePanel();

            toolStripProgressBar1.Value = (int)(toolStripProgressBar1_Max * 1);
            Application.DoEvents();
            toolStripProgressBar1.Value = toolStripProgressBar1_Value_Saved;
            Application.DoEvents();
        }

        // User button to press "Write All"
        private void buttonWriteAll_Click(object sender, EventArgs e)
        {
            // Sets the bar to 30 percent of its maximum before any writes start.
            toolStripProgressBar1.Value = (int)(toolStripProgressBar1.Maximum * 0.3);
            {
                bool WriteAllSuccessful = true;

                // Spaces are written in this fixed order, and a space missing from RegMaps is
                // skipped.
                foreach (RegisterSpace currMapSpace in new List<RegisterSpace>() { RegisterSpace.AUDINT, RegisterSpace.SWMaster, RegisterSpace.DUT })
                {
                    if (RegMaps.ContainsKey(currMapSpace))
                    {
                        // Values come from the cached map, not from the device, as address and
                        // value pairs. Registers on the batch-write skip list are never written.
                        var FilteredMap = RegMaps[currMapSpace].Registers.Select(x => (RegisterAddress: x.Key, WriteValue: x.Value.Value));
                        FilteredMap = FilteredMap.Where(x => !RegMaps[currMapSpace].RegistersToSkipInBatchWrite.Contains(x.RegisterAddress));
                        // Test and excluded registers are written only when GUI test mode is on
                        // and the active device is in test mode; an active address with no entry
                        // in DevAddr_to_TestMode (none selected) is not in test mode.
                        if (!GUITestMode || !(DevAddr_to_TestMode.TryGetValue(ActiveCommAddress, out bool inTestMode) && inTestMode))
                        {
                            FilteredMap = FilteredMap.Where(x => !RegMaps[currMapSpace].TestRegisterAddresses.Contains(x.RegisterAddress));
                            FilteredMap = FilteredMap.Where(x => !RegMaps[currMapSpace].ExcludedRegisters.Contains(x.RegisterAddress));
                        }
                        // Moves the bar to 60 percent, inside the loop, once filtering for each
                        // present space is done.
                        toolStripProgressBar1.Value = (int)(toolStripProgressBar1.Maximum * 0.6);
                        if (currMapSpace == RegisterSpace.DUT)
                        {
                            // For the DUT space, device ID, revision ID and OTP registers are
                            // never written, whatever the test mode.
                            if (DevIDAddresses.Count() > 0)
                                FilteredMap = FilteredMap.Where(x => !DevIDAddresses.Contains(x.RegisterAddress));
                            FilteredMap = FilteredMap.Where(x => x.RegisterAddress != RevIDAddress);
                            FilteredMap = FilteredMap.Where(x => !OTPRegisters.Contains(x.RegisterAddress));
                        }
                        // The start message is written again for each present space.
                        WriteToStatusStrip("Write All Started", StatusStripMessageType.Alert);

                        // Each space's result is ANDed in, so one failed space reports "Write All
                        // Fail" even if the others succeeded.
                        WriteAllSuccessful &= WriteWithConditions(currMapSpace, FilteredMap.ToList(), true);
                    }
                }

                if (WriteAllSuccessful)
                    WriteToStatusStrip("Write All Successful", StatusStripMessageType.Alert);
                else
                    WriteToStatusStrip("Write All Fail", StatusStripMessageType.Alert);
                // The bar goes back to its minimum after Write All, not to its earlier value as in
                // Read All.
                toolStripProgressBar1.Value = toolStripProgressBar1.Minimum;
            }
        }

        // User button to press "Reset"
        private void welrevexButtonReset_Click(object sender, EventArgs e)
        {
            // Sets the reset bit field to 1 in the DUT map, refreshes the DUT forms for its
            // register and writes the whole register byte. Unlike the EN shortcuts, the block
            // diagram is not updated here.
            DUTRegMap.BitFields.TryGetValue(RSTBitName, out IBitField RSTBitField);
            DUTRegMap.SetBitField(RSTBitName, 1);
            IRegister reg = DUTRegMap.Registers[((BitField)RSTBitField).RegisterAddress];
            registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(reg.Address));
            Comm_WriteByteAndLog(RegisterSpace.DUT, reg.Address, reg.Value);
            UpdateGUIENState();
        }

        // User button to press voice/data mode
        private void welrevexRadioButtonAudioMode_CheckedChanged(object sender, EventArgs e)
        {
        }

        // QOL Buttons
        private void welrevexButtonEnterTestMode_Click(object sender, EventArgs e)
        {
            // The test mode flag and status change only when EnterDeviceTestMode returns true.
            if (EnterDeviceTestMode())
            {
                // With the group address active, every device already in
                // DevAddr_to_TestModeUserActivated is marked. Looping over a ToList copy lets the
                // loop assign into the dictionary without invalidating an enumerator of it.
                if (ActiveCommAddress == GroupCommAddress)
                {
                    foreach (var addr_mode in DevAddr_to_TestModeUserActivated.ToList())
                    {
                        DevAddr_to_TestModeUserActivated[addr_mode.Key] = true;
                    }
                }
                else
                {
                    // A single device gets an entry created or overwritten for its address.
                    DevAddr_to_TestModeUserActivated[ActiveCommAddress] = true;
                }
            }
            else
            {
                // The status message and yellow icon are shown only when EnterDeviceTestMode
                // took effect.
                return;
            }
            WriteToStatusStrip(string.Format("Test Mode Activated (Device: 0x{0})", ActiveCommAddress.ToString("X2")), StatusStripMessageType.Alert);

            pictureBoxDevTestModeState.Image = Properties.Resources.YellowStatus_15px;
            Application.DoEvents();
        }
        private void welrevexButtonExitTestMode_Click(object sender, EventArgs e)
        {
            // The return value of ExitDeviceTestMode is not checked, so the message and grey icon
            // always appear.
            ExitDeviceTestMode();

            WriteToStatusStrip(string.Format("Test Mode Deactivated (Device: 0x{0})", ActiveCommAddress.ToString("X2")), StatusStripMessageType.Alert);

            pictureBoxDevTestModeState.Image = Properties.Resources.GreyStatus_15px;
            Application.DoEvents();
        }
        private void welrevexButtonHideTest_Click(object sender, EventArgs e)
        {
            // After HideGUITestMode runs, the test mode buttons, status items and internal links
            // are hidden. DoEvents repaints the form before the 250 ms sleep, which blocks the UI
            // thread.
            HideGUITestMode();

            welrevexButtonEnterTestMode.Visible = false;
            welrevexButtonExitTestMode.Visible = false;
            labelDevTestModeStatus.Visible = false;
            welrevexButtonHideTest.Visible = false;

            readDevIDToolStripMenuItem.Visible = false;
            internalLinksToolStripMenuItem.Visible = false;
            pictureBoxDevTestModeState.Visible = false;

            Application.DoEvents();
            Thread.Sleep(250);
        }

        //Optional temperature function
        private void buttonReadTemp_Click(object sender, EventArgs e)
        {
            // Reads registers 0x00 and 0x01 from the DUT space, passing an extra argument to the
            // read call. The first byte is the signed whole-degree part and the second adds
            // 1/256-degree steps.
            Comm_ReadBytesAndLog(RegisterSpace.DUT, new List<int> { 0x00, 0x01 }, out List<(int RegisterAddress, byte ReadValue)> readValues, 0x90);
            // The unchecked cast turns the byte into a signed value. For example, 0x19 gives 25
            // and 0xFF gives -1.
            float temp = unchecked((sbyte)readValues[0].ReadValue);
            // The fraction is always added. For example, 0x19 and 0x80 give 25 + 128/256 = 25.5,
            // and 0xFF and 0x40 give -1 + 0.25 = -0.75.
            temp += (float)readValues[1].ReadValue / 256;
            textBoxTemp.Text = temp.ToString() + "°C";
        }
        #endregion

        #region Save/Load State
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteToStatusStrip("File Save In Progress", StatusStripMessageType.Alert);
            // This one handler serves both save menu entries, and the sender decides whether test
            // registers are included.
            logger.LogMessage_TimeStamp("Save Register Settings", Logger.LogAction.logMsg);

            Cursor.Current = Cursors.WaitCursor;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The default extension is the product name with every "MAX" removed. A "t" is added
            // for control-and-test saves, so both file kinds share a base extension.
            saveFileDialog1.DefaultExt = Application.ProductName.ToString().Replace("MAX", "");
            if (sender == saveCtrlAndTest)
            {
                // Allow the save of a "T" file, indicating that ctrl and test registers
                // are to be saved as opposed to only the ctrl reg's. We can still load them.
                saveFileDialog1.DefaultExt += "t";
                saveFileDialog1.Title = "Save Configuration File - Control & Test Registers";
            }
            else
            {
                saveFileDialog1.Title = "Save Configuration File - Control Registers";
            }

            // Set other dialog settings based on default extension.
            saveFileDialog1.AddExtension = true;
            // The filter uses the WinForms "description|pattern" form and allows only the chosen
            // extension.
            saveFileDialog1.Filter = Application.ProductName.ToString() + " configuration files (*." + saveFileDialog1.DefaultExt + ")|*." + saveFileDialog1.DefaultExt;
            saveFileDialog1.FilterIndex = 1;

            // Any result other than OK, including closing the dialog, cancels before any registers
            // are read.
            if (saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                WriteToStatusStrip("File Save Canceled", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp("File Save Canceled - File Save Canceled By User", Logger.LogAction.logMsg);
                return;
            }

            // Declare variable to track any communication errors while reading registers
            bool errorDetected = false;

            // Declare output config data
            ConfigData saveData;

            // Populate config data
            if (sender == saveCtrlAndTest)
            {
                // gatherSaveData returns false on a communication error. The file is still written
                // with the gathered data, and the error is reported afterwards.
                errorDetected |= !gatherSaveData(out saveData, true);
            }
            else
            {
                errorDetected |= !gatherSaveData(out saveData, false);
            }
            // The bar is set to half its maximum once the data has been gathered.
            toolStripProgressBar1.Value = (int)(toolStripProgressBar1.Maximum * 0.5);

            // Write output file
            bool success;
            // File.Create truncates any existing file, so a failed WriteConfigFile can leave a
            // partial file behind; a file that cannot be created (locked, read-only) fails the save.
            try
            {
                using (FileStream fs = File.Create(saveFileDialog1.FileName))
                {
                    ConfigTranslator ct = new ConfigTranslator();

                    // The translator writes into the open stream, and the using block closes the
                    // file even if it throws.
                    success = ct.WriteConfigFile(fs, saveData);
                }
            }
            catch
            {
                success = false;
            }
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

            // A failed write reports an error and returns early, so the bar stays at its maximum
            // instead of being reset.
            if (!success)
            {
                WriteToStatusStrip("Error Saving File", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp("File Save Error", Logger.LogAction.logMsg);
                return;
            }
            else
            {
                // When the file was written but a bus error happened while gathering, a warning
                // and details are buffered into the log.
                if (errorDetected)
                {
                    WriteToStatusStrip(string.Format("File Save Complete - Error, See Log"), StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp(string.Format("File Load Complete - Communication Bus Error{0}", Environment.NewLine), Logger.LogAction.bufMsg);
                    logger.LogMessage("\tOne or more errors reported on the device communication bus\r\n", Logger.LogAction.bufMsg);
                    logger.LogMessage(Environment.NewLine, Logger.LogAction.logMsg);
                }
                else
                {
                    WriteToStatusStrip("File Save Complete", StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp("Save Register Settings Complete", Logger.LogAction.logMsg);
                }
            }

            // Resets the progress bar only on the successful write path.
            toolStripProgressBar1.Value = toolStripProgressBar1.Minimum;
        }
        #endregion
    }
}
