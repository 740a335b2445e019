using CommManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Front page of the GUI: a picture of the device whose blocks open the block dialogs. Every
    /// change a dialog raises is passed on through this form's own events, so the GUI only
    /// listens here. Derived forms draw the blocks in the update hooks.
    /// </summary>
    public class BlockDiagramForm : BlockForm
    {
        public event I2CGroupAddressEnableChangedHandler I2CGroupAddressEnableChanged;

        protected Dictionary<string, BlockForm> dict_FormName_to_FormObject = new Dictionary<string, BlockForm>();

        private bool testMode;

        public bool TestMode
        {
            get { return testMode; }
            set
            {
                testMode = value;
                UpdateDialogComponentsVisibility();
            }
        }

        /// <summary>
        /// Keeps the dialogs by Name (the Tag of the picture box that opens each) and passes their
        /// events on. The cross-dialog and image hooks run only for changes coming from a dialog,
        /// so a hook that raises a change itself does not come back to the hooks.
        /// </summary>
        protected void StoreBlockForms(List<BlockForm> blockForms)
        {
            foreach (BlockForm blockForm in blockForms)
            {
                dict_FormName_to_FormObject.Add(blockForm.Name, blockForm);

                blockForm.BitFieldChanged += (sender, name, value, registerSpace) =>
                {
                    RaiseBitFieldChanged(name, value, registerSpace);
                    updateOtherDialogs(sender, name, value, registerSpace);
                    updateBlockImage(name, value);
                };
                blockForm.RequestBitFieldRead += (object sender, string name, out int value, RegisterSpace registerSpace) =>
                    RaiseRequestBitFieldRead(name, out value, registerSpace);
                blockForm.MCLKChanged += (sender, frequency) => RaiseMCLKChanged(frequency);
            }
        }

        protected void UpdateDialogComponentsVisibility()
        {
            foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
                blockForm.UpdateComponentVisibility(TestMode);
        }

        protected void RaiseI2CGroupAddressEnableChanged(bool enableStatus)
        {
            I2CGroupAddressEnableChanged?.Invoke(this, enableStatus);
        }

        public void UpdateBitFields(List<string> bfNames, RegisterSpace registerSpace)
        {
            foreach (string bfName in bfNames)
                UpdateBitField(bfName, registerSpace);
        }

        /// <summary>
        /// Each dialog ignores bit fields it does not show.
        /// </summary>
        public override void UpdateBitField(string bfName, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
                blockForm.UpdateBitField(bfName, registerSpace);
            updateBlockImageFromBFC(bfName);
        }

        public new void UpdateAllBitFields()
        {
            foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
                blockForm.UpdateAllBitFields();
            updateBlockImagesFromBFC();
        }

        /// <summary>
        /// True when any dialog took the frequency.
        /// </summary>
        public override bool UpdateMCLK(double frequency)
        {
            bool accepted = false;
            foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
                accepted |= blockForm.UpdateMCLK(frequency);
            return accepted;
        }

        public virtual void SetAddrLabel(string addrLabel)
        {
        }

        public virtual void UpdateBlockImage_DevConnected(bool devConnected)
        {
        }

        /// <summary>
        /// Opens the dialog named by the picture box's Tag, or brings it forward when open. The
        /// dialogs have no owner, and a user's close only hides them.
        /// </summary>
        protected virtual void pictureBoxDiag_Click(object sender, EventArgs e)
        {
            BlockForm blockForm = dict_FormName_to_FormObject[(string)((Control)sender).Tag];
            if (blockForm.Visible)
                blockForm.Activate();
            else
                blockForm.Show();
        }

        /// <summary>
        /// The picture box's Tag names the bit field it toggles.
        /// </summary>
        protected virtual void pictureBoxToggle_Click(object sender, EventArgs e)
        {
            updateToggleBlockImage((string)((Control)sender).Tag);
        }

        protected virtual void updateToggleBlockImage(string bfName)
        {
        }

        protected virtual void updateBlockImageFromBFC(string bfName)
        {
        }

        protected virtual void updateBlockImage(string bfName, int value)
        {
        }

        protected virtual void updateBlockImagesFromBFC()
        {
        }

        protected virtual void updateOtherDialogs(object sender, string bfName, int value, RegisterSpace registerSpace)
        {
        }
    }
}
