using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using CommManager;
using RegisterMapTypes;
using WelrevexStyle;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        private void InterruptsForm_BitFieldChanged(object sender, String bfName, int bfValue, RegisterSpace registerSpace)
        {
            // SetBitField only changes the local map; the device is updated by the register writes
            // below.
            RegMaps[registerSpace].SetBitField(bfName, bfValue);

            // Update register map form values
            foreach (int address in RegMaps[registerSpace].BitFields[bfName].RegisterAddresses)
            {
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(x => x.UpdateRegisterValue(address));
                Comm_WriteByteAndLog(registerSpace, address, RegMaps[registerSpace].Registers[address].Value);
            }
        }

        private void InterruptsForm_BitFieldsChanged(object sender, List<BitFieldNameValuePair> bitFields, RegisterSpace registerSpace)
        {
            // Only write affected register addresses
            List<int> regAddresses = new List<int>();
            foreach (BitFieldNameValuePair bf in bitFields)
            {
                // Every name is checked before its value is set; a bad name throws after earlier
                // fields were already set locally, but before anything is written to the device.
                RegMaps[registerSpace].BitFields.TryGetValue(bf.Name, out IBitField bitField);
                if (bitField == null) throw new ArgumentException("Bit Field, '" + bf.Name + "', does not exist.");

                // Write bit field value to local reg map
                RegMaps[registerSpace].SetBitField(bf.Name, bf.Value);

                // Track affected register addresses
                var regAddressesUnique = bitField.RegisterAddresses.Where(x => !regAddresses.Contains(x));
                regAddresses.AddRange(regAddressesUnique);
            }

            // Write affected register addresses values
            List<(int, byte)> addressValuePairs = new List<(int, byte)>();
            foreach (int regAddress in regAddresses)
            {
                addressValuePairs.Add((regAddress, RegMaps[registerSpace].Registers[regAddress].Value));

                // Update each register tab's values
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(x => x.UpdateRegisterValue(regAddress));
            }
            // All affected registers go out in a single batched write after the local map holds
            // every new field value, so shared registers carry all updates.
            Comm_WriteBytesAndLog(registerSpace, addressValuePairs);
        }

        private Boolean InterruptsForm_RequestBitFieldRead(object sender, String name, out int value, RegisterSpace registerSpace)
        {
            RegMaps[registerSpace].BitFields.TryGetValue(name, out IBitField bitField);
            if (bitField == null) throw new ArgumentException("Bit Field, '" + name + "', does not exist.");

            // Read all registers the bit field occupies
            foreach (int address in bitField.RegisterAddresses)
            {
                // Read register address value
                Comm_ReadByteAndLog(registerSpace, address, out byte val);

                // Set register value in the register map
                RegMaps[registerSpace].SetRegister(address, val);

                // Update each register tab's values
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(x => x.UpdateRegisterValue(address));
            }

            // Refreshes enable-state display after the read, because the registers just read may
            // include the enable bits.
            UpdateGUIENState();

            value = (int)bitField.Value;
            return true;
        }

        private Boolean InterruptsForm_RequestBitFieldsRead(object sender, List<String> names, out List<BitFieldNameValuePair> values, RegisterSpace registerSpace)
        {
            // Only read affected register addresses
            List<int> regAddresses = new List<int>();
            values = new List<BitFieldNameValuePair>();
            foreach (var name in names)
            {
                RegMaps[registerSpace].BitFields.TryGetValue(name, out IBitField bitField);
                if (bitField == null) throw new ArgumentException("Bit Field, '" + name + "', does not exist.");

                // Track unique affected register addresses
                var regAddressesUnique = bitField.RegisterAddresses.Where(x => !regAddresses.Contains(x));
                regAddresses.AddRange(regAddressesUnique);
            }
            // Sorted so the block read goes out in address order regardless of the order the names
            // were requested in.
            regAddresses.Sort();

            // Read affected register values
            Comm_ReadBytesAndLog(registerSpace, regAddresses, out List<(int, byte)> addressReadValuePairs);
            foreach ((int Address, byte val) in addressReadValuePairs)
            {
                // Set register value in the register map
                RegMaps[registerSpace].SetRegister(Address, val);

                // Update each register tab's values
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(x => x.UpdateRegisterValue(Address));
            }
            // Values are taken from the map after the read, so callers get the freshly read ones.
            values.AddRange(names.Select(x => new BitFieldNameValuePair(x, (int)RegMaps[registerSpace].BitFields[x].Value)));

            return true;
        }

        private void groupWriteForm_GroupModeStatusChanged(object sender, EventArgs e)
        {
            this.labelGroupConfig.Visible = this.groupAddressModeEnabled;
        }

        private void CommManager_ActiveMCLKChanged(Double frequency)
        {
            this.blockDiagramForm?.UpdateMCLK(frequency);
        }

        private void DUT_Connect()
        {
            this.deviceFound = false;
            if (ConnectToUSB())
            {
                //Set device test mode indicator LED to gray
                pictureBoxDevTestModeState.Image = Properties.Resources.GreyStatus_15px;

                //Reset addressing objects
                ResetAddressingObjects();

                //Check for valid DUT addresses on bus if usb connected.
                bool foundAddresses = CommAddressInitialization();

                //Read DUT Rev ID if devices found on bus
                if ((this.DUTAddressesOnBus.Count > 0) & foundAddresses)
                {
                    this.groupWriteModeForm.SetAddresses(this.DUTAddressesOnBus, 
                                                         this.ActiveCommAddress);

                    // Assumes at least one entry exists, which the DUT count check above
                    // guarantees, since every DUT address also gets a combo box entry.
                    this.comboBoxActiveDeviceAddress.SelectedIndex = 0;

                    //Set Active Device Address
                    this.ActiveCommAddress = Convert.ToByte(this.comboBoxActiveDeviceAddress.Items[0].ToString().Replace("0x", ""), 16);

                    //Populate dictionary for device test mode states
                    foreach (byte ad in this.DUTAddressesOnBus)
                    {
                        // Populate RevID dictionary for each potential DUT address
                        ReadRevID(ad);

                        // Populate Device ID Dictionary for each potential DUT address
                        ReadDevID(ad);

                        //Initialize device test mode user activated state for address
                        DevAddr_to_TestModeUserActivated[ad] = false;

                        //Call method that looks at whatever detection method is referenced to determine
                        //if current DUT address activated to test mode
                        CheckDeviceTestModeActiveArgs args = new CheckDeviceTestModeActiveArgs(TestModeReadByteAndLog);
                        // Without a detection delegate every address is reported as not in test
                        // mode.
                        DevAddr_to_TestMode[ad] = CheckDeviceTestModeActive != null && CheckDeviceTestModeActive(this, args);
                    }

                    //Update GUI register values for active address
                    this.registerMapForms?.ForEach(x => x.UpdateRegisterValues());
                    
                    // -1 means no RevID register; otherwise the address must have been read into
                    // the dictionary by ReadRevID above or this lookup throws.
                    if (RevIDAddress != -1) UpdateDisplayedRevID(dict_I2C_ADDR_TO_REVID[this.ActiveCommAddress]);
                    if (this.DevIDAddresses.Count() > 0) UpdateDevID(dict_I2C_ADDR_TO_DEVID[this.ActiveCommAddress]);

                    // Group mode is possible only when the group address answered on the bus and
                    // was therefore added to the combo box.
                    this.groupAddressModeEnabled = this.comboBoxActiveDeviceAddress.Items.Contains("0x" + this.GroupCommAddress.ToString("X2"));

                    // Update StatusStrip
                    ClearStatusStripIndex(StatusStripMessageType.Alert);
                    WriteToStatusStrip("EV System Ready", StatusStripMessageType.Status);
                }
                else //No DUTs found on bus
                {
                    EnterDemoMode();
                }
            }

            // Trigger block diagram DUT connection UI
            this.blockDiagramForm?.UpdateBlockImage_DevConnected(this.deviceFound);
        }

        private bool ConnectToUSB()
        {
            //Update devices found in the Interface menu to match devices in commManager
            UpdateInterfaceMenu();

            RedrawRegMap(RegisterSpace.AUDINT);
            RedrawRegMap(RegisterSpace.SWMaster);

            //If there is no interface connected, update status strip and entermode
            if(commManager.ConnectedInterfaces.Count() == 0)
            {
                ClearStatusStrip();
                EnterDemoMode();

                //Update Status Strip (after demo mode, so its "Demo Mode" alert does not hide this one)
                WriteToStatusStrip("Interface Not Found", StatusStripMessageType.Alert);
                WriteToStatusStrip("EV System Not Ready", StatusStripMessageType.Status);

                return false;
            }
            else
            {
                // Try to get firmware banner from connected interface
                string firmwareBanner = readInterfaceFirmwareBanner();

                // Update StatusStrip
                WriteToStatusStrip("USB Connected", StatusStripMessageType.Alert);
                WriteToStatusStrip(firmwareBanner, StatusStripMessageType.Interface);
                WriteToStatusStrip("Interface Ready", StatusStripMessageType.Status);

                // Yield to rx firmware banner message
                Application.DoEvents();
                return true;
            }
        }

        private void ResetAddressingObjects()
        {
            //Clear / Reset address selection and addressing related objects
            comboBoxActiveDeviceAddress.Items.Clear();
            this.comboBoxActiveDeviceAddress.Text = "";
            Application.DoEvents();
            this.DUTAddressesOnBus.Clear();
            this.dict_I2C_ADDR_TO_REVID.Clear();
            this.dict_I2C_ADDR_TO_DEVID.Clear();
            this.DevAddr_to_TestMode.Clear();
            this.DevAddr_to_TestModeUserActivated.Clear();
        }

        private bool CommAddressInitialization()
        {
            this.deviceFound = false;

            //Iterate over DUT addresses validated available
            foreach (byte devAddress in ValidDUTAddresses)
            {
                if (commManager.DevicePresent(RegisterSpace.DUT, devAddress))
                {
                    //Force program to evaulation mode if device found
                    EnterEvalMode();
                    Application.DoEvents();

                    //Add a "0x" prefix to the hex address
                    comboBoxActiveDeviceAddress.Items.Add("0x" + devAddress.ToString("X2"));

                    // Don't create register map forms for Broadcast group address
                    if (devAddress != this.GroupCommAddress)
                    {
                        this.DUTAddressesOnBus.Add(devAddress);

                        //Call method that looks at whatever detection method is referenced to determine if
                        //current DUT address is at test mode
                        if (CheckDeviceTestModeActive != null )
                        {
                            CheckDeviceTestModeActiveArgs args = new CheckDeviceTestModeActiveArgs(TestModeInitReadByteAndLog);
                            CheckDeviceTestModeActive(this, args);
                        }
                        else//Set test mode off since we can't tell
                        {
                            // Add throws on a duplicate key; entries are cleared in
                            // ResetAddressingObjects, which must run before this scan.
                            this.DevAddr_to_TestModeUserActivated.Add(devAddress, false);
                            this.DevAddr_to_TestMode.Add(devAddress, false);
                        }
                    }
                    
                    this.deviceFound = true;

                    // Update StatusStrip
                    WriteToStatusStrip("I2C Device Detected", StatusStripMessageType.Hardware);
                }
            }
            
            // Update StatusStrip if I2C didn't find devices on the bus
            if (!this.deviceFound)
            {
                WriteToStatusStrip("I2C Device Not Detected", StatusStripMessageType.Hardware);
                WriteToStatusStrip("Device Detection Fail", StatusStripMessageType.Alert);
            }

            return this.deviceFound;
        }

        private void UpdateInterfaceMenu()
        {
            interfaceSelectionToolStripMenuItem.DropDownItems.Clear();

            //Hide advanced user GUI button depending on Protcol.
            audioInterface3AdvancedUsersToolStripMenuItem.Visible = false;
            audioInterface4AdvancedUsersToolStripMenuItem.Visible = false;

            //Iterate over interface found in Comm Manager
            int commInterfaceListIndex = 0;
            bool interfaceFound = false;
            foreach (CommInterfaceInfo commInterfaceItem in commManager.ConnectedInterfaces)
            {
                switch (commInterfaceItem.Type)
                {
                    case CommInterfaceType.AUDINT3://AI3
                        // Under SPI this board is left out of the menu entirely, so it can never
                        // become the auto-selected fallback below.
                        if (ActiveCommProtocol == Protocol.SPI)
                            continue;//Skip adding it to the menu if not using I2C

                        audioInterface3AdvancedUsersToolStripMenuItem.Visible = true;
                        break;
                    case CommInterfaceType.AUDINT4://AI4
                        audioInterface4AdvancedUsersToolStripMenuItem.Visible = true;
                        break;
                    default:
                        break;
                }

                //Create a drop down item
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "Board" + commInterfaceListIndex.ToString();
                item.Text = commInterfaceItem.Type.ToString() + ", S/N:" + commInterfaceItem.SerialNumber;
                item.Checked = commManager.ActiveInterfaceSerialNumber == commInterfaceItem.SerialNumber;
                item.Click += MenuInterfaceBoardList_Click;
                item.Tag = commInterfaceItem;

                // Tracks whether the active interface is still listed, so a stale selection can be
                // replaced.
                interfaceFound |= item.Checked;
                interfaceSelectionToolStripMenuItem.DropDownItems.Add(item);
            }

            //If no interface was found, select the last known good board
            if (!interfaceFound)
            {
                var itemCnt = interfaceSelectionToolStripMenuItem.DropDownItems.Count;
                // With no boards there is nothing to select, and ConnectToUSB handles the empty
                // case.
                if (itemCnt == 0) return;

                // Falls back to the last listed board when the previously active one is gone.
                ToolStripMenuItem mi = (ToolStripMenuItem)interfaceSelectionToolStripMenuItem.DropDownItems[itemCnt - 1];
                var commInterfaceItem = (CommManager.CommInterfaceInfo)mi.Tag;
                commManager.SelectActiveInterface(commInterfaceItem.Type, commInterfaceItem.SerialNumber, ActiveCommProtocol);
                mi.Checked = true;
            }
        }

        private void DUT_Disconnect()
        {
            //Update Status Strip
            WriteToStatusStrip("USB Disconnecting", StatusStripMessageType.Alert);

            EnterDemoMode();

            // Trigger block diagram DUT connection UI
            this.blockDiagramForm?.UpdateBlockImage_DevConnected(this.deviceFound);
        }

        private void ClearDUTSpecificFields()
        {
            //Clear Status Strip DUT indicators
            ClearStatusStripIndex(StatusStripMessageType.Hardware);

            //Indicate device not found
            this.deviceFound = false;
        }

        private void ClearINTSpecificFields()
        {
            //Update status strip
            WriteToStatusStrip("Interface Disconnected", StatusStripMessageType.Interface);
            WriteToStatusStrip("EV System Not Ready", StatusStripMessageType.Status);            
        }

        private void EnterDemoMode()
        {
            this.demoMode = true;
            //Clear Specific GUI/STATUS STRIP Fields
            if(commManager.ConnectedInterfaces.Count() == 0) ClearINTSpecificFields();
            ClearDUTSpecificFields();
            ResetAddressingObjects();

            //Update Status Strip
            WriteToStatusStrip("EV System Not Ready", StatusStripMessageType.Status);
            WriteToStatusStrip("Demo Mode", StatusStripMessageType.Alert);

            //Show Demo Mode Label (blinking border)
            labelDemo.Visible = true;

            //Restore List of potential Valid addresses
            this.comboBoxActiveDeviceAddress.Items.Clear();
            foreach (int devAddress in ValidDUTAddresses)
                this.comboBoxActiveDeviceAddress.Items.Add("0x" + devAddress.ToString("X2"));
            this.comboBoxActiveDeviceAddress.Text = "";
            // -1 leaves nothing selected, so the selection handler sees no address until the user
            // picks one.
            this.comboBoxActiveDeviceAddress.SelectedIndex = -1;

            //Enable connect 
            this.buttonConnect.Text = "Connect";
            this.connectToolStripMenuItem.Enabled = true;

            //Disable unneccessary buttons & tabs
            this.buttonReadAll.Enabled = false;
            this.buttonWriteAll.Enabled = false;
            this.readAllToolStripMenuItem.Enabled = false;
            this.writeAllToolStripMenuItem.Enabled = false;
            this.readRevIDToolStripMenuItem.Enabled = false;

            Application.DoEvents();
        }

        private void EnterEvalMode()
        {
            this.demoMode = false;

            //Hide demo Mode Label (blinking border)
            labelDemo.Visible = false;

            //Change Button to disconnect
            this.buttonConnect.Text = "Disconnect";
            this.connectToolStripMenuItem.Enabled = false;

            //Re-enable read/write buttons for new device since it's been found
            this.buttonReadAll.Enabled = true;
            this.buttonWriteAll.Enabled = true;
            this.readAllToolStripMenuItem.Enabled = true;
            this.writeAllToolStripMenuItem.Enabled = true;
            this.readRevIDToolStripMenuItem.Enabled = true;

            Application.DoEvents();
        }


        //Main GUI Components
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /*MENU STRIP*/
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DUT_Connect();
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DUT_Disconnect();
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reset registers
            this.welrevexButtonReset_Click(this, e);
        }

        private void readAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonReadAll_Click(sender, e);
        }

        private void writeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonWriteAll_Click(sender, e);
        }

        private void readRevIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Set test mode indicator to read devid and try again
            this.DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            // Clears test mode flags so the RevID read is attempted in normal mode.
            this.DevAddr_to_TestMode[ActiveCommAddress] = false;

            // Read RevID Register
            byte revidRegValue = ReadRevID(ActiveCommAddress);
            UpdateDisplayedRevID(revidRegValue);

            //Set device test mode indicator LED to gray
            pictureBoxDevTestModeState.Image = Properties.Resources.GreyStatus_15px;
        }

        private void readDevIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Set Debug mode, or test mode indicator to read devid and try again
            this.DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            this.DevAddr_to_TestMode[ActiveCommAddress] = false;
            UpdateDevID(ReadDevID(ActiveCommAddress));
        }

        private void audioInterface3AdvancedUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAI3GUI();
        }

        private void audioInterface4AdvancedUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAI4GUI();
        }

        private void MenuInterfaceBoardList_Click(object sender, EventArgs e)
        {
            var selectedItem = sender as ToolStripMenuItem;
            var commInterfaceItem = (CommManager.CommInterfaceInfo)selectedItem.Tag;
            commManager.SelectActiveInterface(commInterfaceItem.Type, commInterfaceItem.SerialNumber, ActiveCommProtocol);
        }

        private void groupWriteModeModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (groupAddressModeEnabled)
            {
                // When group mode is available, selecting the group address switches to it
                // directly instead of opening the dialog.
                this.comboBoxActiveDeviceAddress.SelectedItem = "0x" + this.GroupCommAddress.ToString("X2");
            }
            else
            {
                this.groupWriteModeForm.ShowDialog();
            }
        }

        private void communicationLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.communicationLogToolStripMenuItem.Checked)
            {
                MakeTabPageVisible(tabPageLog);
            }
            else
            {
                // Removing the tab only hides it; MakeTabPageVisible can add it back.
                this.welrevexTabControlMain.Controls.Remove(tabPageLog);
            }
        }

        /*Reg map bit field conversion functions*/
        private void convertBFTableToRegMapFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog regMapFileDialog = new OpenFileDialog
            {
                DefaultExt = ".csv",
                Title = "Load Reg Map Table for RegMap IPXACT Creation",
                AddExtension = true,
                Filter = Application.ProductName + " Bit Field Table (*." + 
                    "csv" + ")|*." + "csv",
                FilterIndex = 1
            };
            if (regMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Read input file
                string spiritNS = "http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009";
                XName componentName = XName.Get("component", spiritNS);
                XName memoryMapsName = XName.Get("memoryMaps", spiritNS);
                XName memoryMapName = XName.Get("memoryMap", spiritNS);
                XName addressBlockName = XName.Get("addressBlock", spiritNS);
                XName registerName = XName.Get("register", spiritNS);
                XName fieldName = XName.Get("field", spiritNS);
                XName baseAddressName = XName.Get("baseAddress", spiritNS);
                XName addressOffsetName = XName.Get("addressOffset", spiritNS);
                XName nameName = XName.Get("name", spiritNS);
                XName displayNameName = XName.Get("displayName", spiritNS);
                XName descriptionName = XName.Get("description", spiritNS);
                XName sizeName = XName.Get("size", spiritNS);
                XName resetName = XName.Get("reset", spiritNS);
                XName valueName = XName.Get("value", spiritNS);
                XName bitOffsetName = XName.Get("bitOffset", spiritNS);
                XName bitWidthName = XName.Get("bitWidth", spiritNS);
                XName accessName = XName.Get("access", spiritNS);

                XDocument spiritDoc;
                using (StreamReader sr = new StreamReader(regMapFileDialog.FileName))
                {

                    // Set up template document
                    Boolean header = true;
                    string chkAddr = "";

                    // Get root elements
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(Properties.Resources.BlankIPXACT)))
                    {
                        spiritDoc = XDocument.Load(ms);
                    }
                    XElement memoryMap = spiritDoc.Element(componentName).Element(memoryMapsName).Element(memoryMapName);

                    //Get first line of table and set
                    int currAddrBlockAddr = 0;
                    XElement currRegisterElem = new XElement(registerName,
                            new XElement(resetName,
                                new XElement(valueName)));
                    int regSize = 0;

                    while (!sr.EndOfStream)
                    {
                        // Splits on every comma with no quote handling, so a name holding a comma
                        // shifts the columns; the quotes the export below puts around register
                        // names are dropped.
                        string[] readLine = sr.ReadLine().Replace("\"", "").Split(',');
                        if (header)
                        {
                            string msg = "Bit Field Table must have the following ordered Columns:\n\nBit Field Name\nRegister Name\nRegister Address\nWidth\nOffset\nPOR\nAccess Type";
                            // Validate Header is Expected
                            if (readLine.Length != 7)
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[0] != "Bit Field Name")
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[1] != "Register Name")
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[2] != "Register Address")
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[3] != "Width")
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[4] != "Offset")
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[5] != "POR")
                            {
                                MessageBox.Show(msg);
                                return;
                            }
                            if (readLine[6] != "Access Type")
                            {
                                MessageBox.Show(msg);
                                return;
                            }


                            header = false;
                        }
                        else
                        {

                            // Update current block and register box
                            if (chkAddr == "")
                            {
                                memoryMap.Add(new XElement(addressBlockName,
                                    new XElement(nameName, "AddressBlock"),
                                    new XElement(baseAddressName, readLine[2])));
                                currAddrBlockAddr = Convert.ToInt32(readLine[2], 16);
                            }

                            // Register boundaries are found only by a change of address string, so
                            // rows for one register must be contiguous and spelled alike ("0x10"
                            // and "0x0010" count as two registers).
                            if (readLine[2] != chkAddr)
                            {
                                // Update the current register size
                                currRegisterElem.Element(resetName).Element(valueName).Value = regSize.ToString();
                                regSize = 0; //re-init reg size to zero for next register under creation

                                //*****************END EXISTING REGISTER CONSTRUCTION*****************//
                                //*****************START NEW REGISTER CONSTRUCTION*****************//
                                chkAddr = readLine[2];
                                // Offset is relative to the block base; with base 0x0010 and
                                // register 0x0014 this gives "0x4".
                                int tempOffset = Convert.ToInt32(chkAddr, 16) - currAddrBlockAddr;
                                currRegisterElem = new XElement(registerName,
                                    new XElement(nameName, readLine[1]),
                                    new XElement(displayNameName, readLine[1]),
                                    new XElement(descriptionName, ""),
                                    new XElement(addressOffsetName, "0x" + tempOffset.ToString("X")),
                                    new XElement(sizeName, "8"),
                                    new XElement(resetName,
                                        new XElement(valueName, "")));
                                // Always adds to the first address block, which is the only one
                                // this loop creates.
                                memoryMap.Element(addressBlockName).Add(currRegisterElem);
                            }

                            //validate bit field rw types are known
                            string accessType;
                            switch (readLine[6])
                            {
                                case "W":
                                    accessType = "write-only";
                                    break;
                                case "R":
                                    accessType = "read-only";
                                    break;
                                case "RW":
                                    accessType = "read-write";
                                    break;
                                // Any other access code aborts the whole conversion and nothing is
                                // written, since the file is only saved after the loop completes.
                                default:
                                    MessageBox.Show("Unknown Access Type: " + readLine[6] + ".");
                                    return;
                            }

                            //add bit field
                            currRegisterElem.Add(new XElement(fieldName,
                                new XElement(nameName, readLine[0]),
                                new XElement(displayNameName, readLine[0]),
                                new XElement(descriptionName, ""),
                                new XElement(bitOffsetName, readLine[4]),
                                new XElement(bitWidthName, readLine[3]),
                                new XElement(accessName, accessType)));

                            //Update individual bit field's POR value at its offset then continue to next line until register changes
                            regSize += Convert.ToInt32(readLine[5], 16) << Convert.ToInt32(readLine[4]);
                        }

                    }

                    //Set last Reg POR size
                    currRegisterElem.Element(resetName).Element(valueName).Value = regSize.ToString();
                }

                // Save the output file location
                string inFileName = Path.GetFileNameWithoutExtension(regMapFileDialog.FileName) + ".xml";
                string outFileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Converted_BFTableFiles");
                if (!Directory.Exists(outFileDir))
                {
                    Directory.CreateDirectory(outFileDir);
                }

                //Write to file
                File.WriteAllText(Path.Combine(outFileDir, inFileName), spiritDoc.ToString());
            }
        }

        //Helper functions to quickly generate the BF/register tables and output as csv file:
        private void generateBFTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Generate Register Map Bit Field CSV Table
            string output = "Bit Field Name,Register Name,Register Address,Width,Offset,POR,Access Type\n";
            // Output follows the register dictionary's enumeration order with each register's
            // fields together, which keeps rows for one address contiguous as the importer
            // expects.
            foreach (var reg in DUTRegMap.Registers.Values)
            {
                foreach (var bf in ((Register)reg).BitFields)
                {
                    // Add Bit Field Name
                    output += bf.Name + ",\"";
                    
                    int bfOffset;
                    // Add Register Name
                    if (bf as BitField != null)
                    {
                        // Register names are quoted so commas inside them survive in spreadsheets;
                        // the importer above strips these quotes.
                        output += ((BitField)bf).RegisterName + "\",0x"
                               + ((BitField)bf).RegisterAddress.ToString("X4") 
                               + ",";
                        bfOffset = ((BitField)bf).Offset;
                    }
                    else if (bf as BitFieldFragment != null)
                    {
                        output += ((BitFieldFragment)bf).RegisterName + "\",0x"
                               + ((BitFieldFragment)bf).RegisterAddress.ToString("X4") 
                               + ",";
                        bfOffset = ((BitFieldFragment)bf).Offset;
                    }
                    else
                    {
                        throw new InvalidDataException("Unknown bit field type.");
                    }
                        
                    // Default POR
                    output += bf.Width + ","
                           + bfOffset + ",0x"
                           + bf.ResetValue.ToString("X" + (bf.Width > 4 ? 2 : 1)) + ",";

                    // Access Type
                    var rw = bf.AccessType.ToString().Replace("ead", "").Replace("rite", "");
                    output += rw + "\n";
                }
            }

            // Get output file location
            SaveFileDialog regMapFileDialog = new SaveFileDialog
            {
                DefaultExt = ".csv",
                Title = "Save Reg Map Bit Field Table",
                AddExtension = true,
                Filter = Application.ProductName + " Bit Field Table (*." + 
                    ".csv" + ")|*." + ".csv",
                FilterIndex = 1
            };
            if (regMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Write output file
                File.WriteAllText(regMapFileDialog.FileName, output);
            }
        }

        private void generateRegMapTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string output = "Register Address,Register Name,Access Type,Default POR,Mask\n";
            foreach (var r in DUTRegMap.Registers.Values)
            {
                Register reg = (Register)r;
                output += "0x" + reg.Address.ToString("X4") + ","
                       + reg.Name + ","
                       + reg.AccessType.ToString().Replace("ead", "").Replace("rite", "") + ",0x"
                       + reg.ResetValue.ToString("X2") + ",0x" 
                       + reg.Mask.ToString("X2") + "\n";
            }

            // Get output file location
            SaveFileDialog regMapFileDialog = new SaveFileDialog
            {
                DefaultExt = ".csv",
                Title = "Save Reg Map Register Table",
                AddExtension = true,
                Filter = Application.ProductName + " Register Table (*." + 
                    ".csv" + ")|*." + ".csv",
                FilterIndex = 1
            };
            if (regMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Write output file
                File.WriteAllText(regMapFileDialog.FileName, output);
            }
        }

        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("For Help visit Welrevex Integrated's Support Center. https://www.vendor-support.example/support", "Help");
        }

        private void jIRAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null or empty link means no tracker page is configured.
            if (string.IsNullOrEmpty(this.JiraWebLink))
            {
                MessageBox.Show("This link is not implemented");
            }
            else
            {
                OpenWebLink(this.JiraWebLink);
            }
        }
    }
}
