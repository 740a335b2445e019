/*
 * Holds the shared register maps, per-address test mode flags, keyboard shortcuts, export and link
 * helpers, and the logged register access layer. Reads resolve the 0xFF address to
 * ActiveCommAddress and log every returned value. Writes pass through WriteTargets, which may fan
 * a DUT write out to the whole write group. Every write target is logged with its own result.
 * After a DUT write, each written address and value is handed to CheckForTestEntrySequence once,
 * however many devices received it.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommManager;
using RegisterMapTypes;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        /// <summary>
        /// Static, so a single set of register maps and this flag is shared by every EVKitGUI
        /// instance in the process.
        /// </summary>
        private static readonly Dictionary<RegisterSpace, RegMap> _RegMaps = new Dictionary<RegisterSpace, RegMap>();
        private static bool hasEnableBitField = false;

        /// <summary>
        /// Per DUT address: the device is in test mode, and the user turned it on.
        /// </summary>
        private readonly Dictionary<byte, bool> DevAddr_to_TestMode = new Dictionary<byte, bool>();
        private readonly Dictionary<byte, bool> DevAddr_to_TestModeUserActivated = new Dictionary<byte, bool>();

        /// <summary>
        /// The ClickOnce version, or null when the program is not network deployed. Mono's
        /// System.Deployment has no ApplicationDeployment, so the lookup sits in its own method
        /// and only that call fails there.
        /// </summary>
        private static string NetworkDeployedVersion()
        {
            try { return ClickOnceVersion(); }
            catch (TypeLoadException) { return null; }
        }

        /// <summary>
        /// NoInlining keeps the ApplicationDeployment reference inside this method, so a missing
        /// type fails when this method is compiled, which happens inside the caller's try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ClickOnceVersion()
        {
            // CurrentDeployment is only read after IsNetworkDeployed, because it throws when the
            // program was not deployed that way.
            return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString() : null;
        }

        // Ctrl+Shift+T shows GUI test mode, Ctrl+Shift+D the dev tools.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData is compared as a whole, so extra modifiers such as Alt make neither shortcut
            // match.
            if (keyData == (Keys.Control | Keys.Shift | Keys.T))
                ShowGUITestMode();
            else if (keyData == (Keys.Control | Keys.Shift | Keys.D))
                ShowDevMode();
            else
                return base.ProcessCmdKey(ref msg, keyData);
            // Returning true marks the key as handled, so the focused control never receives it.
            return true;
        }

        #region Export
        private void exportIPXACTXMLToRegMapFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first string the handler returns for the displayed REVID becomes the saved XML
            // text.
            SaveExportFile("Export IPXACT XML to RegMap File", "xml", RaiseDUTPDPFileNeeded(displayedREVID)[0]);
        }

        private void exportRevisionHistoryFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The resource name is the product name, a dot and the file name; for example, product
            // "EVKit" and file "Notes.txt" give "EVKit.Notes.txt".
            using (StreamReader reader = new StreamReader(Assembly.GetEntryAssembly().GetManifestResourceStream(Application.ProductName + "." + ReleaseNotesInternalFileName)))
                SaveExportFile("Export Revision History File", "txt", reader.ReadToEnd());
        }

        private void SaveExportFile(string title, string extension, string text)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = title,
                DefaultExt = extension,
                AddExtension = true,
                Filter = extension.ToUpper() + " files (*." + extension + ")|*." + extension
            };
            // Cancelling the dialog writes nothing.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                File.WriteAllText(saveFileDialog.FileName, text);
        }
        #endregion

        /// <summary>
        /// Opens a web link; where no browser can be started (e.g. under mono without one) the
        /// address is shown instead.
        /// </summary>
        private static void OpenWebLink(string link)
        {
            try { Process.Start(link); }
            catch (System.ComponentModel.Win32Exception) { MessageBox.Show("No web browser could be started. The link is:" + Environment.NewLine + link); }
        }

        #region Logged Register Access
        // Every register access of the GUI goes through these methods, so each one shows in the
        // Communication Log. A device address of 0xFF means the active device (ActiveCommAddress).

        private bool Comm_ReadByteAndLog(RegisterSpace registerSpace, int address, out byte value, byte devAddress = 0xFF)
        {
            // The address is resolved before the read, so the read and its log line name the same
            // device.
            if (devAddress == 0xFF)
                devAddress = ActiveCommAddress;
            bool success = commManager.ReadRegister(registerSpace, address, out value, devAddress);
            LogRegisterAccess("Read ", registerSpace, devAddress, address, value, success);
            logger.LogMessage("", Logger.LogAction.logMsg);
            return success;
        }

        private bool Comm_ReadBytesAndLog(RegisterSpace registerSpace, List<int> addresses, out List<(int RegisterAddress, byte ReadValue)> values, byte devAddress = 0xFF)
        {
            if (devAddress == 0xFF)
                devAddress = ActiveCommAddress;
            // values is set before the empty check, so an empty request returns an empty list and
            // true without touching the bus or the log.
            values = new List<(int RegisterAddress, byte ReadValue)>();
            if (addresses.Count == 0)
                return true;
            // The batch has one result, so each logged value carries that same flag; a failed
            // batch marks every line "(Comm Error)".
            bool success = commManager.ReadRegisters(registerSpace, addresses, out values, devAddress);
            foreach (var r in values)
                LogRegisterAccess("Read ", registerSpace, devAddress, r.RegisterAddress, r.ReadValue, success);
            logger.LogMessage("", Logger.LogAction.logMsg);
            return success;
        }

        private bool Comm_WriteByteAndLog(RegisterSpace registerSpace, int address, byte value, byte devAddress = 0xFF)
        {
            bool success = true;
            // devAddress is passed through unresolved, because 0xFF is what lets WriteTargets
            // choose the write group.
            foreach (byte target in WriteTargets(registerSpace, devAddress))
            {
                bool written = commManager.WriteRegister(registerSpace, address, value, target);
                LogRegisterAccess("Write", registerSpace, target, address, value, written);
                // Every target is tried even after a failure, and success stays true only if all
                // of them succeeded.
                success &= written;
            }
            logger.LogMessage("", Logger.LogAction.logMsg);
            if (registerSpace == RegisterSpace.DUT)
                CheckForTestEntrySequence(address, value);
            return success;
        }

        private bool Comm_WriteBytesAndLog(RegisterSpace registerSpace, List<(int, byte)> data, byte devAddress = 0xFF)
        {
            // An empty list returns true with nothing written or logged.
            if (data.Count == 0)
                return true;
            bool success = true;
            foreach (byte target in WriteTargets(registerSpace, devAddress))
            {
                bool written = commManager.WriteRegisters(registerSpace, data, target);
                foreach ((int address, byte value) in data)
                    LogRegisterAccess("Write", registerSpace, target, address, value, written);
                success &= written;
            }
            logger.LogMessage("", Logger.LogAction.logMsg);
            if (registerSpace == RegisterSpace.DUT)
            {
                // Pairs are checked in list order, the order in which they were written.
                foreach ((int address, byte value) in data)
                    CheckForTestEntrySequence(address, value);
            }
            return success;
        }

        /// <summary>
        /// A DUT write to the active device goes to every device of the write group when the
        /// active device is one of them.
        /// </summary>
        private IEnumerable<byte> WriteTargets(RegisterSpace registerSpace, byte devAddress)
        {
            // An explicit address always bypasses the group. With group {0x40, 0x41}, an active
            // 0x41 writes to both devices, while an active 0x42 writes only to 0x42. Non-DUT
            // spaces are never grouped.
            if (devAddress != 0xFF)
                return new[] { devAddress };
            if (registerSpace == RegisterSpace.DUT && groupWriteModeForm.GroupModeEnabled && groupWriteModeForm.GroupAddresses.Contains(ActiveCommAddress))
                return groupWriteModeForm.GroupAddresses.ToList();
            return new[] { ActiveCommAddress };
        }

        private void LogRegisterAccess(string action, RegisterSpace registerSpace, byte devAddress, int address, byte value, bool success)
        {
            // Produces lines such as "Write DUT Dev 0x40 Reg 0x0010 = 0x3C". The space prints by
            // its enum name, and the newline is part of the message.
            logger.LogMessage_TimeStamp(string.Format("{0} {1} Dev 0x{2:X2} Reg 0x{3:X4} = 0x{4:X2}{5}{6}",
                action, registerSpace, devAddress, address, value, success ? "" : "  (Comm Error)", Environment.NewLine), Logger.LogAction.bufMsg);
        }

        // Reads for a CheckDeviceTestModeActive handler: the active device, or during the address
        // scan the device just found.
        private bool TestModeReadByteAndLog(int regAddress, out byte regValue)
        {
            return Comm_ReadByteAndLog(RegisterSpace.DUT, regAddress, out regValue, 0xFF);
        }

        private bool TestModeInitReadByteAndLog(int regAddress, out byte regValue)
        {
            // Needs at least one address on the bus, since Last throws on an empty sequence.
            return Comm_ReadByteAndLog(RegisterSpace.DUT, regAddress, out regValue, DUTAddressesOnBus.Last());
        }
        #endregion
    }
}
