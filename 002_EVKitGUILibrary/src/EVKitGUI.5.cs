using System;
using System.Collections.Generic;
using CommManager;
using RegisterMapTypes;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using AUDINT003Interface;
using WelrevexStyle;
using System.Deployment.Application;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        private bool gatherSaveData(out ConfigData configData, bool includeTestRegisters = false)
        {
            configData = new ConfigData(exeVer);

            // Add AUDINT Device
            if (RegMaps.ContainsKey(RegisterSpace.AUDINT))
            {
                configData.AddAUDINTRegisters(
                    RegMaps[RegisterSpace.AUDINT].Registers.Select(x => (x.Key, x.Value.Value)).ToList()
                );
            }

            // Add SWM Master Device
            if (RegMaps.ContainsKey(RegisterSpace.SWMaster))
            {
                configData.AddSWMstRegisters(
                    RegMaps[RegisterSpace.SWMaster].Registers.Select(x => (x.Key, x.Value.Value)).ToList()
                );
            }

            // Add DUT Device(s)
            if (!RegMaps.ContainsKey(RegisterSpace.DUT))
            {
                return true; // just exit if not in here
            }

            // Get the DUT REVIDs, only include the displayedREVID unless we're in sync bus mode (addressMode=0xFF)
            IEnumerable<byte> DUT_REVIDs;
            // A displayed REVID of 0xFF marks sync bus mode, where all devices share one register
            // list stored under the single key 0xFF.
            if (displayedREVID == 0xFF)
            {
                DUT_REVIDs = new List<byte> { 0xFF };
            }
            else
            {
                // Distinct keeps one register list per device type, so several devices with the
                // same REVID share one dictionary entry.
                DUT_REVIDs = dict_I2C_ADDR_TO_REVID.Values.Distinct();
            }

            // Create Dictionaries .. the active / displayed device should contain the settings of
            // the register map, and the other devices should contain the registers from their own PDP
            Dictionary<int, List<int>> NonTestRegisterDict = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> TestRegisterDict = new Dictionary<int, List<int>>();
            foreach (byte DUT_REVID in DUT_REVIDs)
            {
                // if working with the active REVID, use it's settings in the register map
                if (DUT_REVID == displayedREVID)
                {
                    // Set by the Current Register Map Settings
                    NonTestRegisterDict.Add(DUT_REVID, DUTRegMap.NonTestRegisterAddresses.Where(x => x != RevIDAddress && !DevIDAddresses.Contains(x)).ToList());
                    if (includeTestRegisters)
                    {
                        TestRegisterDict.Add(DUT_REVID, DUTRegMap.TestRegisterAddresses.ToList());
                    }
                    else
                    {
                        TestRegisterDict.Add(DUT_REVID, new List<int> { });
                    }
                }
                else // Need to get a different PDP in order to know the registers to put in the config file
                {
                    // Devices other than the displayed one get their register list from their own
                    // PDP, because the current map only describes the displayed device.
                    RegMap dut_RegMap = new RegMap(RaiseDUTPDPFileNeeded(DUT_REVID), UseCustomerFacingNames, TestRegisters: TestRegisters);

                    // Set a dictionary entry with the register that correspond to the REVID read in this batch
                    NonTestRegisterDict.Add(DUT_REVID, dut_RegMap.NonTestRegisterAddresses.ToList());
                    // Revision and device ID registers are identification rather than settings, so
                    // they are never stored in the config.
                    NonTestRegisterDict[DUT_REVID].RemoveAll(x => x == RevIDAddress);
                    NonTestRegisterDict[DUT_REVID].RemoveAll(x => DevIDAddresses.Contains(x)); // Remove DEVIDs from the settings     
                    if (includeTestRegisters)
                    {
                        TestRegisterDict.Add(DUT_REVID, dut_RegMap.TestRegisterAddresses.ToList());
                    }
                    else
                    {
                        TestRegisterDict.Add(DUT_REVID, new List<int> { });
                    }
                }

                // OTP registers are always stripped from the test list, even when test registers
                // are requested.
                TestRegisterDict[DUT_REVID].RemoveAll(x => OTPRegisters.Contains(x));

                if (!GUITestMode)
                {
                    // Excluded registers are kept only in GUI test mode.
                    NonTestRegisterDict[DUT_REVID].RemoveAll(x => DUTRegMap.ExcludedRegisters.Contains(x));
                }

                // Registers skipped in batch write are removed from both lists, so a later load
                // never writes them.
                NonTestRegisterDict[DUT_REVID].RemoveAll(x => DUTRegMap.RegistersToSkipInBatchWrite.Contains(x));
                TestRegisterDict[DUT_REVID].RemoveAll(x => DUTRegMap.RegistersToSkipInBatchWrite.Contains(x));
            }

            bool BusComplexReturn = true; // default to true, assume success unless one of the calls below returns false
            // This path is taken with more than one device on the bus or when addressing the group
            // address, even if only one device is listed.
            if (DUTAddressesOnBus.Count > 1 || ActiveCommAddress == GroupCommAddress)// Gang Program and Bus Programming will have this count at > 1, in this case we need to change out the active device and each time add a new device to the config
            {   // store a set of registers that are in batch write mode for this device and add them
                List<(int, byte)> TempNonTestRegList = new List<(int, byte)>();
                List<(int, byte)> TempTestRegList = new List<(int, byte)>();

                // ActiveCommAddress is changed for each device in the loop and restored
                // afterwards, so every read and write below goes to the device being saved.
                byte origActiveCommAddr = ActiveCommAddress;
                foreach (byte DUTAddress in DUTAddressesOnBus)
                {
                    // Lets let the user know in the UI that we're actively reading from this device
                    WriteToStatusStrip("Reading from 0x" + DUTAddress.ToString("X2"), StatusStripMessageType.Alert);
                    // Pumps the message loop so the status text is shown between the reads from
                    // each device.
                    Application.DoEvents(); // multi-device write may take some time, make sure the screen updates


                    // The lists are reused across devices and must be cleared, or one device's
                    // registers would be saved under the next one.
                    TempNonTestRegList.Clear(); // make sure the registers list is clear at the top of each loop
                    TempTestRegList.Clear(); // make sure the registers list is clear at the top of each loop
                    ActiveCommAddress = DUTAddress; // Update the Active Comm Address

                    byte DUT_REVID;
                    if (displayedREVID == 0xFF) // Sync Bus Mode
                    {
                        DUT_REVID = 0xFF; // set it to 0xFF in this case (Sync Bus Mode) otherwise use the dictionary below
                    }
                    else // Gang / Bus Mode(s); include all the registers that are unique to the device type (by REVID)
                    {
                        // Throws KeyNotFoundException if a bus address has no REVID entry.
                        DUT_REVID = dict_I2C_ADDR_TO_REVID[DUTAddress];
                    }

                    // Some registers can only be read after other registers are set to a
                    // condition, so reads are grouped by condition and the conditions are written
                    // first.
                    List<RegistersWithConditions> readGroups = AddReadConditions(RegisterSpace.DUT, NonTestRegisterDict[DUT_REVID], out var initialisationList);
                    foreach (RegistersWithConditions regsWithConds in readGroups)
                    {
                        // Write the conditions needed before reading
                        foreach ((int set_Address, byte set_Value) in regsWithConds.Conditions)
                        {
                            // Each write is mirrored into the register map so the map keeps
                            // matching the device.
                            Comm_WriteByteAndLog(RegisterSpace.DUT, set_Address, set_Value, 0xFF);
                            // Update the Register Map to set the registers that were written
                            DUTRegMap.SetRegister(set_Address, set_Value);
                            // Only the originally active device drives the GUI, so UI state is
                            // refreshed only for it.
                            if (DUTAddress == origActiveCommAddr)
                            {
                                UpdateGUIENState();
                            }
                        }

                        // The &= keeps the result false once any read fails, while the loop
                        // continues with the remaining devices.
                        BusComplexReturn &= Comm_ReadBytesAndLog(RegisterSpace.DUT, regsWithConds.Registers.Select(x => x.Item1).ToList(), out var regsRead, 0xFF);
                        TempNonTestRegList.AddRange(regsRead);
                    }

                    // Writes the values returned by AddReadConditions after reading, which were
                    // collected while the read conditions were set.
                    foreach ((int set_Address, byte set_Value) in initialisationList)
                    { 
                        Comm_WriteByteAndLog(RegisterSpace.DUT, set_Address, set_Value, 0xFF);
                        // Update the Register Map to set the registers that were written
                        DUTRegMap.SetRegister(set_Address, set_Value);
                    }

                    // read test registers if there are any
                    if (TestRegisterDict[DUT_REVID].Count > 0)
                    {
                        // Test registers can only be read in device test mode. Test mode is left
                        // active afterwards when GUI test mode is on.
                        EnterDeviceTestMode();
                        BusComplexReturn &= Comm_ReadBytesAndLog(RegisterSpace.DUT, TestRegisterDict[DUT_REVID], out TempTestRegList, 0xFF);
                        if (!GUITestMode)
                        {
                            ExitDeviceTestMode();
                        }
                    }

                    // Only the device shown on screen has its read values copied into the register
                    // map and diagram.
                    if (DUTAddress == origActiveCommAddr) // update the UI if on the originally active device
                    {
                        // Update the Registers from the batch read
                        foreach ((int reg, byte val) in TempNonTestRegList)
                        {
                            DUTRegMap.SetRegister(reg, val);
                        }
                        foreach ((int reg, byte val) in TempTestRegList)
                        {
                            DUTRegMap.SetRegister(reg, val);
                        }

                        blockDiagramForm?.UpdateAllBitFields(); // update the block diagram with the register set

                        UpdateGUIENState();
                        Application.DoEvents(); // multi-device write may take some time, make sure the screen updates
                    }


                    // The read results go into new lists, so later Clear calls on the reused lists
                    // cannot change what AddDevice stored.
                    List<(int, byte)> List_TempNonTestRegList = new List<(int, byte)>();
                    foreach ((int, byte) x in TempNonTestRegList)
                    {
                        List_TempNonTestRegList.Add((x.Item1, x.Item2));
                    }
                    List<(int, byte)> List_TempTestRegList = new List<(int, byte)>();
                    foreach ((int, byte) x in TempTestRegList)
                    {
                        List_TempTestRegList.Add((x.Item1, x.Item2));
                    }

                    // Write out the Per Device Sets
                    configData.AddDevice(ActiveCommAddress, dict_I2C_ADDR_TO_REVID[ActiveCommAddress], List_TempNonTestRegList, List_TempTestRegList);
                }
                // Restores the device that was active before the loop so the GUI talks to it
                // again.
                ActiveCommAddress = origActiveCommAddr;
            }
            else // normal single device operation, single register list to save into the config file
            {
                // With a single device no bus read is done; the values come from the register map
                // as it is shown.
                List<(int, byte)> MergedNonTestRegList = new List<(int, byte)>();
                foreach (int register in NonTestRegisterDict[displayedREVID])
                {
                    (int, byte) tup = (register, 0x00);
                    // If GetRegister does not set a value, the 0x00 start value is saved.
                    DUTRegMap.GetRegister(register, out tup.Item2);
                    MergedNonTestRegList.Add(tup);
                }

                List<(int, byte)> MergedTestRegList = new List<(int, byte)>();
                foreach (int register in TestRegisterDict[displayedREVID])
                {
                    (int, byte) tup = (register, 0x00);
                    DUTRegMap.GetRegister(register, out tup.Item2);
                    MergedTestRegList.Add(tup);
                }

                // if communication doesn't work don't use either I2C address let it be 0xFF
                byte firstDUTAddr = (DUTAddressesOnBus.Count == 0) ?
                                                            (byte)0xFF : DUTAddressesOnBus.First();
                // This dictionary lookup throws if the dictionary is not empty but lacks
                // firstDUTAddr, including the 0xFF fallback when no address was found.
                byte firstREVID = (dict_I2C_ADDR_TO_REVID.Count == 0) ?
                                                            (byte)0xFF : dict_I2C_ADDR_TO_REVID[firstDUTAddr];

                configData.AddDevice(firstDUTAddr, firstREVID, MergedNonTestRegList, MergedTestRegList);
            }

            // Only the multi-device path can make this false; the single-device path always
            // returns true.
            return BusComplexReturn;
        }

        private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteToStatusStrip("File Load In Progress", StatusStripMessageType.Alert);
            logger.LogMessage_TimeStamp("Load Register Settings", Logger.LogAction.logMsg);
            Cursor.Current = Cursors.WaitCursor;

            // Bring up a dialog to ask about the file to load from
            loadForm.Location = GetGUICoordinates();
            // The dialog is modal, so fType and the file names are set when it returns.
            loadForm.ShowDialog();

            Stream fs = null;
            if (loadForm.fType == LoadConfigForm.FileType.canceledByUser)
            {
                WriteToStatusStrip("File Load Canceled", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp(string.Format("File Load Canceled - File Load Canceled By User"), Logger.LogAction.logMsg);
                return;  // just exit
            }
            else if (loadForm.fType == LoadConfigForm.FileType.resourceFile)
            {
                // Load from an embedded resource file in the project
                try
                {
                    string path = loadForm.resFileName;
                    // GetManifestResourceStream returns null for an unknown name without throwing,
                    // so that case reaches ParseConfigFile with a null stream instead of this
                    // catch.
                    fs = Assembly.GetEntryAssembly().GetManifestResourceStream(path);

                    WriteToStatusStrip("File Loading", StatusStripMessageType.Alert);
                    logger.LogMessage(string.Format("Loading Configuration File: {0}", path), Logger.LogAction.logMsg);
                }
                catch
                {
                    WriteToStatusStrip("File Access Failed", StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp(string.Format("File Load Canceled - Embedded File Access Error ({0})", loadForm.resFileName), Logger.LogAction.logMsg);
                    return;
                }
            }
            else if (loadForm.fType == LoadConfigForm.FileType.userFile)
            {   // user file, uncompiled
                string path = loadForm.userFileName;
                // As in the resource branch, a file that cannot be opened (missing, locked,
                // unreadable) ends the load with a message; it is opened for reading only.
                try
                {
                    fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                }
                catch
                {
                    WriteToStatusStrip("File Access Failed", StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp(string.Format("File Load Canceled - File Access Error ({0})", path), Logger.LogAction.logMsg);
                    return;
                }

                WriteToStatusStrip("File Loading", StatusStripMessageType.Alert);
                logger.LogMessage(string.Format("Loading Configuration File ({0})", path), Logger.LogAction.logMsg);
            }

            WriteToStatusStrip("Processing File...", StatusStripMessageType.Alert);
            Application.DoEvents();
            ConfigTranslator configTransl = new ConfigTranslator();
            // If parsing fails, the handler returns here and the progress bar and cursor are left
            // as they are.
            if (!configTransl.ParseConfigFile(fs,out var data))
            {
                WriteToStatusStrip("Error Reading File", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp("File Read Error", Logger.LogAction.logMsg);
                return;
            }
            // Parsing counts as the first half of the progress bar; applying the data is the rest.
            toolStripProgressBar1.Value = (int)(toolStripProgressBar1.Maximum * .50);// make the progress bar left to 50%

            // loadConfigData returns true on a bus error, so ModuleResponded is true when an error
            // occurred, against what its name suggests.
            bool ModuleResponded = loadConfigData(data, out var cancelLoadandRestore);
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum; // done with operations at this point, set bar to 100%

            // A cancel is checked before the bus error result, so a canceled load never reports a
            // communication error.
            if (cancelLoadandRestore) // Comm problem occurred somewhere or user prompted a cancel action
            {
                WriteToStatusStrip("File Load Canceled", StatusStripMessageType.Alert);
                logger.LogMessage(string.Format("File Load Canceled by User"), Logger.LogAction.logMsg);
                toolStripProgressBar1.Value = toolStripProgressBar1.Minimum; // about to exit, set bar to 0%
                return;
            }

            if (ModuleResponded)
            {
                WriteToStatusStrip(string.Format("File Load Complete - Error, See Log"), StatusStripMessageType.Alert);
                // This goes to the log buffer, so the lines are flushed by the logMsg call that
                // follows.
                logger.LogMessage_TimeStamp(string.Format("Load Register Settings Complete - Communication Bus Error" + System.Environment.NewLine), Logger.LogAction.bufMsg);
                logger.LogMessage("\tOne or more errors reported on the device communication bus\r\n", Logger.LogAction.bufMsg);
                logger.LogMessage(System.Environment.NewLine, Logger.LogAction.logMsg);
            }
            else
            { 
                WriteToStatusStrip("File Load Complete", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp(string.Format("Load Register Settings Complete"), Logger.LogAction.logMsg);
            }
            Application.DoEvents();

            toolStripProgressBar1.Value = toolStripProgressBar1.Minimum; // done, set bar to 0%
        }
    }
}
