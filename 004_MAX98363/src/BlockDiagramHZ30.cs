using CommManager;
using EVKitGUILibrary;
using MAX98363.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MAX98363
{
    public partial class BlockDiagramHZ30 : BlockDiagramForm
    {
        /// <summary>
        /// Block diagram page that opens a dialog per block, toggles enable bits, and mirrors
        /// interface settings between the DUT and the bus master register spaces.
        /// </summary>
        public BlockDiagramHZ30()
        {
            InitializeComponent(); // Created by the Designer

            // Move the labelAddr to its parent.
	        this.labelAddr.Location = pictureBoxSW.PointToClient(labelAddr.PointToScreen(Point.Empty));
	        // Reparenting keeps the label at the same screen position because its location was
	        // first converted into the picture box's client coordinates.
	        this.labelAddr.Parent = this.pictureBoxSW;

            // Let the base know about the block diagram contents.
            List<BlockForm> l = new List<BlockForm>();
            // Each dialog's Name must match the Tag on its picture box and the keys used in
            // dict_FormName_to_FormObject below, or clicks and the cross-updates will not find it.
            l.Add(new SWInterfaceForm());
            l.Add(new SWMstrForm());
            l.Add(new PlaybackForm());
            l.Add(new VOLForm());
            l.Add(new AMPForm());
            StoreBlockForms(l);

            // Show the correct blocks on all forms based on whether the device is connect.
            UpdateDialogComponentsVisibility();
        }

        public override void SetAddrLabel(string addrLabel)
        {
            this.labelAddr.Text = addrLabel;
        }

        protected override void pictureBoxDiag_Click(object sender, EventArgs e)
        {
            base.pictureBoxDiag_Click(sender, e);
        }

        protected override void pictureBoxToggle_Click(object sender, EventArgs e)
        {
            base.pictureBoxToggle_Click(sender, e);
        }

      
        protected override void updateToggleBlockImage(string bfName)
        {
            // Toggle the value of the given bitfield.
            int value; 
            // Any nonzero value counts as set, so a read of 0 becomes 1 and every other value
            // becomes 0.
            value = EVKitGUI.DUTRegMap.BitFields[bfName].Value == 0 ? 1 : 0;

            //Use following line to send value to register space to update bitfield of engine (abstract), bitfield control, register control & regmap
            RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT); // send new value to register space

            // Now update the image showing the new value. We cooperatively use the 
            // the updateBlockImage function for that.
            updateBlockImageFromBFC(bfName);
        }

        /// <summary>
        /// The LDO/OTP read happens only when a device is connected. Without a device, the
        /// background and LDO visibility stay as they were last set.
        /// </summary>
        public override void UpdateBlockImage_DevConnected(bool devConnected)
        {
            // Update the clickable areas of the form.
            if (devConnected)
            {
                // Update block diagram based on LDO/OTP bit present in the device (differs in A/B and C/D version)
                this.updateBlockDiagram();
            }

            // Update the static images from the register map.
            updateSoundWireImage(devConnected);
	        updateAMPBlockImage(devConnected);
	        updateLDOBlockImage(devConnected);

            // Ignore:
            // Bitfields inside SW_Mstr not reflected in diagram
            // Inter-Pulse-Cancellation setting not reflected in diagram
        }

        protected override void updateBlockImageFromBFC(string bfName)
        {
            switch (bfName)
            {
                case "CMON_EN":
                    updateCMONBlockImage();
                    break;
                case "SW_EN":
                    updateSoundWireMgrImage();
                    break;
                default:
                    break;
            }
        }

        protected override void updateBlockImage(string bfName, int value)
        {
            switch (bfName)
            {
                case "CMON_EN":
                    updateCMONBlockImage(bfName, value);
                    break;
                case "SW_EN":
                    updateSoundWireMgrImage(bfName, value);
                    break;
                default:
                    break;
            }
        }

        protected override void updateBlockImagesFromBFC()
        {
            // Change the block image to respond to the current bitfield value.
            updateCMONBlockImage();
            updateSoundWireMgrImage();
        }

        /// <summary>
        /// Keeps interface settings in step. A change from one dialog is written to the other
        /// register space and that dialog is refreshed. Senders other than these two forms, and
        /// bitfields not listed, are ignored.
        /// </summary>
        protected override void updateOtherDialogs(object sender, string bfName, int value, RegisterSpace registerSpace)
        {
            BlockForm bf = sender as BlockForm;

            // Only do something if the block is in the dictionary.
            if (bf != null)
            {
                // Update the value in the SW_InterfaceForm and SW_Mstr_Form (if that is not the sender)
                switch (bf.Name)
                {
                    case "SWMstrForm":
                        switch (bfName)
                        {
                            case "DP2_WORDLEN":
                                // Writes to the DUT space only. The sending master form already
                                // holds the new value, so no update is sent back to it.
                                RaiseBitFieldChanged("WordLength", value, RegisterSpace.DUT);
                                // Update SWInterface Form's bitfield
                                dict_FormName_to_FormObject["SWInterfaceForm"].UpdateBitField("WordLength", RegisterSpace.DUT);
                                break;
                            case "DP2_SAMPINT_B0":
                                RaiseBitFieldChanged("SampleInterval_Bank0", value, RegisterSpace.DUT);
                                // Update SWInterface Form's bitfield
                                dict_FormName_to_FormObject["SWInterfaceForm"].UpdateBitField("SampleInterval_Bank0", RegisterSpace.DUT);
                                break;
                            case "DP2_HSTOP_B0":
                                RaiseBitFieldChanged("HStop_Bank0", value, RegisterSpace.DUT);
                                // Update SWInterface Form's bitfield
                                dict_FormName_to_FormObject["SWInterfaceForm"].UpdateBitField("HStop_Bank0", RegisterSpace.DUT);
                                break;
                            case "DP2_HSTART_B0":
                                RaiseBitFieldChanged("HStart_Bank0", value, RegisterSpace.DUT);
                                // Update SWInterface Form's bitfield
                                dict_FormName_to_FormObject["SWInterfaceForm"].UpdateBitField("HStart_Bank0", RegisterSpace.DUT);
                                break;
                            case "CLOCK_SCALE":
                                // The master's CLOCK_SCALE sits 2 below the DUT's
                                // Clock_Scale_Bank0, so a master value of 1 becomes 3 on the DUT.
                                // The reverse case subtracts 2 again.
                                RaiseBitFieldChanged("Clock_Scale_Bank0", value+2, RegisterSpace.DUT);
                                // Update SWInterface Form's bitfield
                                dict_FormName_to_FormObject["SWInterfaceForm"].UpdateBitField("Clock_Scale_Bank0", RegisterSpace.DUT);
                                break;
                        }
                    break;
                    case "SWInterfaceForm":
                        switch (bfName)
                        {
                            case "WordLength":
                                // The reverse direction writes to the sWire space, so each side is
                                // written once per change and the two branches do not ping-pong.
                                RaiseBitFieldChanged("DP2_WORDLEN", value, RegisterSpace.SWMaster);
                                // Update SWMstr Form's bitfield
                                dict_FormName_to_FormObject["SWMstrForm"].UpdateBitField("DP2_WORDLEN", RegisterSpace.SWMaster);
                                break;
                            case "SampleInterval_Bank0":
                                RaiseBitFieldChanged("DP2_SAMPINT_B0", value, RegisterSpace.SWMaster);
                                // Update SWMstr Form's bitfield
                                dict_FormName_to_FormObject["SWMstrForm"].UpdateBitField("DP2_SAMPINT_B0", RegisterSpace.SWMaster);
                                break;
                            case "HStop_Bank0":
                                RaiseBitFieldChanged("DP2_HSTOP_B0", value, RegisterSpace.SWMaster);
                                // Update SWMstr Form's bitfield
                                dict_FormName_to_FormObject["SWMstrForm"].UpdateBitField("DP2_HSTOP_B0", RegisterSpace.SWMaster);
                                break;
                            case "HStart_Bank0":
                                RaiseBitFieldChanged("DP2_HSTART_B0", value, RegisterSpace.SWMaster);
                                // Update SWMstr Form's bitfield
                                dict_FormName_to_FormObject["SWMstrForm"].UpdateBitField("DP2_HSTART_B0", RegisterSpace.SWMaster);
                                break;
                            case "Clock_Scale_Bank0":
                                // Inverse of the +2 offset in the SWMstrForm branch: a DUT value
                                // of 3 is written to the master as 1.
                                RaiseBitFieldChanged("CLOCK_SCALE", value-2, RegisterSpace.SWMaster);
                                // Update SWMstr Form's bitfield
                                dict_FormName_to_FormObject["SWMstrForm"].UpdateBitField("CLOCK_SCALE", RegisterSpace.SWMaster);
                                break;
                        }
                        break;
                }
            }
        }

        private void updateBlockDiagram()
        {
            // Read the new version info. Change the block diagram based on whether there is an OTP and/or LDO present.
            int currValue;
            // A value of 0 selects the diagram with the LDO shown. Any other value swaps the
            // background and hides the LDO picture box.
            RaiseRequestBitFieldRead("DVDDIO_LDO_OTP_EXT", out currValue, RegisterSpace.DUT);
            // Update block diagram based on LDO/OTP bit present in the device (differs in A/B and C/D version)
            panelRoute.BackgroundImage = (currValue == 0) ? Resources.MAX98363AB_block_diagram_NoBlocks : Resources.MAX98363CD_block_diagram_NoBlocks;
            // Hide LDO if not available in the DUT
            this.pictureBoxLDO.Visible = (currValue == 0) ? true : false;
        }

        private void updateSoundWireImage(bool enabled)
        {
            pictureBoxSW.Image = enabled ? ImagesInteractive.SW_InteractiveEnabled : ImagesInteractive.SW_InteractiveDisabled;
        }

        /// <summary>
        /// An empty bfName reads SW_EN from the Interface register map, not the DUT map. Any name
        /// other than SW_EN throws, so callers must route only this bitfield here.
        /// </summary>
        private void updateSoundWireMgrImage(string bfName = "", int value = 0)
        {
            bool enabled;
            if (bfName == "")
            {
                // Only exactly 1 counts as enabled; any other value shows the disabled image.
                enabled = EVKitGUI.RegMaps[RegisterSpace.AUDINT].BitFields["SW_EN"].Value == 1;
            }
            else if (bfName == "SW_EN")
            {
                enabled = value == 1;
            }
            else
            {
                throw new ArgumentException("Incorrect argument.");
            }

            pictureBoxSWMstr.Image = enabled ? ImagesInteractive.SW_MST_InteractiveEnabled : ImagesInteractive.SW_MST_InteractiveDisabled;
        }

        private void updateAMPBlockImage(bool enabled)
        {
            pictureBoxPlayback.Image = enabled ? ImagesInteractive.PLBK_InteractiveEnabled : ImagesInteractive.PLBK_InteractiveDisabled;
            pictureBoxVolume.Image = enabled ? ImagesInteractive.VOL_InteractiveEnabled : ImagesInteractive.VOL_InteractiveDisabled;
            pictureBoxDAC.Image = enabled ? ImagesStatic.DAC_StaticEnabled : ImagesStatic.DAC_StaticDisabled;
            pictureBoxSPK.Image = enabled ? ImagesInteractive.AMP_InteractiveEnabled : ImagesInteractive.AMP_InteractiveDisabled;
        }

        /// <summary>
        /// An empty bfName reads CMON_EN from the DUT map. A supplied name must be CMON_EN or an
        /// ArgumentException is thrown.
        /// </summary>
        private void updateCMONBlockImage(string bfName = "", int value = 0)
        {
            bool enabled;
            if (bfName == "")
            {
                enabled = EVKitGUI.DUTRegMap.BitFields["CMON_EN"].Value == 1;
            }
            else if (bfName == "CMON_EN")
            {
                enabled = value == 1;
            }
            else
            {
                throw new ArgumentException("Incorrect argument.");
            }

            pictureBoxCMON.Image = enabled ? ImagesInteractive.CMON_InteractiveEnabled : ImagesInteractive.CMON_InteractiveDisabled;
        }

        private void updateLDOBlockImage(bool en)
        {
            pictureBoxLDO.Image = en ? ImagesStatic.LDO_StaticEnabled : ImagesStatic.LDO_StaticDisabled;
        }
    }
}
