/*
 * Switches the form between its normal and test-mode views and drives device test-mode entry and
 * exit over the comm link. ShowGUITestMode and HideGUITestMode toggle the test-only tabs, menu
 * items and buttons, set GUITestMode and pass the same TestMode flag to the block diagram and
 * register map forms. CheckForTestEntrySequence watches user writes and, when the two TestModeCode
 * values reach TestModeRegister in order, marks the active device as being in test mode.
 * EnterDeviceTestMode and ExitDeviceTestMode run a subscribed custom sequence if there is one, and
 * otherwise use built-in behaviour. Both record state per ActiveCommAddress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using CommManager;
using AUDINT003Comms;

using WelrevexStyle;

namespace EVKitGUILibrary {
    public partial class EVKitGUI : Form {
        public void ShowGUITestMode() {
            // Returning early keeps the test tabs from being shown a second time while the form is
            // already in test mode.
            if (GUITestMode)
                return;

            // HideGUITestMode removes this same set of pages from welrevexTabControlMain, so both
            // methods depend on testModeTabPages listing the same tabs.
            foreach (TabPage tabPage in testModeTabPages)
                MakeTabPageVisible(tabPage);

            saveCtrlAndTest.Visible = true;
            exportIPXACTXMLToRegMapFileToolStripMenuItem.Visible = true;
            exportToolStripMenuItem.Visible = true;
            exportRevisionHistoryFileToolStripMenuItem.Visible = true;
            GUITestMode = true;

            if (blockDiagramForm != null)
                blockDiagramForm.TestMode = true;
            if (registerMapForms != null)
                registerMapForms.ForEach(x => x.TestMode = true);
            welrevexButtonEnterTestMode.Visible = true;
            welrevexButtonExitTestMode.Visible = true;
            labelDevTestModeStatus.Visible = true;
            welrevexButtonHideTest.Visible = true;
            readDevIDToolStripMenuItem.Visible = true;
            internalLinksToolStripMenuItem.Visible = true;
            pictureBoxDevTestModeState.Visible = true;
            // In demo mode, Read All and Write All are usable only while the test view is shown,
            // and HideGUITestMode disables them again.
            if (demoMode) {
                buttonReadAll.Enabled = true;
                buttonWriteAll.Enabled = true;
                readAllToolStripMenuItem.Enabled = true;
                writeAllToolStripMenuItem.Enabled = true;
            }
            // The menu item appears when an internal release-notes file is set. HideGUITestMode
            // hides it only when there is no public ReleaseNotesFileName, so a public file keeps
            // it visible.
            if (ReleaseNotesInternalFileName != null)
                releaseNotesToolStripMenuItem.Visible = true;
            // Pumping messages lets the newly visible controls paint before the 250 ms pause hands
            // control back to the caller.
            Application.DoEvents();
            Thread.Sleep(250);
        }

        private void HideGUITestMode() {
            foreach (TabPage tabPage in testModeTabPages)
                welrevexTabControlMain.Controls.Remove(tabPage);

            saveCtrlAndTest.Visible = false;
            exportIPXACTXMLToRegMapFileToolStripMenuItem.Visible = false;
            exportToolStripMenuItem.Visible = false;
            exportRevisionHistoryFileToolStripMenuItem.Visible = false;
            GUITestMode = false;

            if (blockDiagramForm != null)
                blockDiagramForm.TestMode = false;
            if (registerMapForms != null)
                registerMapForms.ForEach(x => x.TestMode = false);
            if (ReleaseNotesFileName == null)
                releaseNotesToolStripMenuItem.Visible = false;
            if (demoMode) {
                buttonReadAll.Enabled = false;
                buttonWriteAll.Enabled = false;
                readAllToolStripMenuItem.Enabled = false;
                writeAllToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Writes to any other register clear the partial sequence. For example, TestModeCode[0]
        /// then TestModeCode[1] to TestModeRegister activates test mode. TestModeCode[1] sent
        /// first, or any other value, resets the list.
        /// </summary>
        private void CheckForTestEntrySequence(int address, int value) {
            if (address != TestModeRegister) {
                userTwoByteInputSequence_List.Clear();
                return;
            }
            if (value == TestModeCode[0])
                userTwoByteInputSequence_List.Add(value);
            else if (value == TestModeCode[1]) {
                if (userTwoByteInputSequence_List.Contains(TestModeCode[0])) {
                    userTwoByteInputSequence_List.Add(value);
                    // Both flags are set, so the device counts as user-activated and in test mode.
                    // The yellow status icon shows this state.
                    DevAddr_to_TestModeUserActivated[ActiveCommAddress] = true;
                    DevAddr_to_TestMode[ActiveCommAddress] = true;
                    WriteToStatusStrip(String.Format("Test Mode Activated (Device: 0x{0})", ActiveCommAddress.ToString("X2")), StatusStripMessageType.Alert);
                    pictureBoxDevTestModeState.Image = Properties.Resources.YellowStatus_15px;
                } else
                    userTwoByteInputSequence_List.Clear();
            } else
                userTwoByteInputSequence_List.Clear();
        }

        private bool EnterDeviceTestMode() {
            if (CustomEnterTestModeSequence != null) {
                // The wrapper binds register writes to the DUT space and forwards the handler's
                // own device address, so the custom sequence is logged like any other write.
                I2CWriteByteAndLogMethod I2CWriteByteAndLog = new I2CWriteByteAndLogMethod((regAddress, regValue, devAddress) => { return Comm_WriteByteAndLog(RegisterSpace.DUT, regAddress, regValue, devAddress); });
                CustomEnterTestModeSequence?.Invoke(this, new CustomTestModeSequenceArgs(commManager.AUDINT3, I2CWriteByteAndLog, new LogMessageMethod(logger.LogMessage)));
                DevAddr_to_TestMode[ActiveCommAddress] = true;
            } else if (demoMode) {
                // With no real device in demo mode, both flags are cleared and the method returns
                // false.
                DevAddr_to_TestMode[ActiveCommAddress] = false;
                DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            } else {
                // Each code goes, in array order, to RevIDAddress with 0xFF as the device address
                // argument.
                foreach (int code in TestModeCode)
                    Comm_WriteByteAndLog(RegisterSpace.DUT, RevIDAddress, (byte)code, 0xFF);
                DevAddr_to_TestMode[ActiveCommAddress] = true;
            }
            return DevAddr_to_TestMode[ActiveCommAddress];
        }

        private void ExitDeviceTestMode() {
            // The flags are cleared before any bus traffic, so they read false even if the exit
            // sequence then throws.
            DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            DevAddr_to_TestMode[ActiveCommAddress] = false;
            // With no custom handler, exiting only rereads the revision ID of the active device.
            if (CustomExitTestModeSequence != null) {
                I2CWriteByteAndLogMethod I2CWriteByteAndLog = new I2CWriteByteAndLogMethod((regAddress, regValue, devAddress) => { return Comm_WriteByteAndLog(RegisterSpace.DUT, regAddress, regValue, devAddress); });
                CustomExitTestModeSequence?.Invoke(this, new CustomTestModeSequenceArgs(commManager.AUDINT3, I2CWriteByteAndLog, new LogMessageMethod(logger.LogMessage)));
            } else
                ReadRevID(this.ActiveCommAddress);
        }

        public void ShowDevMode() {
            toolsDevToolStripMenuItem.Visible = true;
            Application.DoEvents();
            Thread.Sleep(250);
        }

        /// <summary>
        /// The address must pass ValidateHexEntry. Otherwise the box resets to "0x". The value read
        /// is left to the logging call, and any exception is swallowed.
        /// </summary>
        private void welrevexButtonRead_Click(object sender, EventArgs e) {
            try {
                string regAddrText = textBoxRegAddr.Text.ToString();
                int AddrRegister;
                if (ValidateHexEntry(ref regAddrText, true))
                    AddrRegister = Convert.ToInt32(regAddrText.ToString(), 16);
                else {
                    textBoxRegAddr.Text = "0x";
                    return;
                }
                Comm_ReadByteAndLog(RegisterSpace.DUT, AddrRegister, out byte regValue, 0xFF);
            } catch { }
        }

        private void textBoxRegAddr_Enter(object sender, EventArgs e) {
            TextBoxSelectOnEnter(sender);
        }

        private void welrevexButtonClearCommLog_Click(object sender, EventArgs e) {
            richTextBoxLog.Clear();
        }

        /// <summary>
        /// Releases the designer components container before the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
