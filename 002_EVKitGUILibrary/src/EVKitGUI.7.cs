using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommManager;
using RegisterMapTypes;
using WelrevexStyle;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        #region Save/Load State
        /// <summary>
        /// Puts a loaded configuration back on the hardware, the inverse of gatherSaveData. Every device's
        /// REVID is checked first, so a rejected one cancels the load before anything is written. Then the
        /// AUDINT and SW master registers and each device's registers are written as Write All writes them;
        /// test registers inside device test mode. Returns true on a bus error.
        /// </summary>
        private bool loadConfigData(ConfigData data, out bool cancelLoadandRestore)
        {
            cancelLoadandRestore = false;
            bool success = true;
            logger.LogMessage(string.Format("Configuration saved by GUI version {0}", data.GUIVersion), Logger.LogAction.logMsg);

            // As gatherSaveData reads them: with several devices (or on the group address) each saved device
            // goes back to its own address, and a single saved device goes to the active one.
            bool multiDevice = data.Devices.Count > 1 || ActiveCommAddress == GroupCommAddress;
            List<(byte DevAddress, ConfigData.DeviceData Device)> targets;
            if (multiDevice)
            {
                foreach (ConfigData.DeviceData device in data.Devices.Where(x => !DUTAddressesOnBus.Contains(x.DevAddress)))
                { logger.LogMessage(string.Format("Device 0x{0:X2} not found on the bus, skipped", device.DevAddress), Logger.LogAction.logMsg); }
                targets = data.Devices.Where(x => DUTAddressesOnBus.Contains(x.DevAddress)).Select(x => (x.DevAddress, x)).ToList();
            }
            else
            {
                targets = data.Devices.Select(x => (ActiveCommAddress, x)).ToList();
            }

            foreach ((byte devAddress, ConfigData.DeviceData device) in targets)
            {
                // REVIDs as read at connect; 0xFF when none was read, as gatherSaveData saves it then.
                byte activeRevID = dict_I2C_ADDR_TO_REVID.TryGetValue(devAddress, out byte revID) ? revID : (byte)0xFF;
                if (!RaiseRequestRevIDIsValid(activeRevID, device.RevID))
                {
                    logger.LogMessage(string.Format("REVID mismatch on device 0x{0:X2}: device 0x{1:X2}, file 0x{2:X2}", devAddress, activeRevID, device.RevID), Logger.LogAction.logMsg);
                    cancelLoadandRestore = true;
                    return false;
                }
            }

            success &= WriteLoadedRegisters(RegisterSpace.AUDINT, data.AUDINTRegisters, false, true);
            success &= WriteLoadedRegisters(RegisterSpace.SWMaster, data.SWMstRegisters, false, true);

            byte origActiveCommAddr = ActiveCommAddress;
            foreach ((byte devAddress, ConfigData.DeviceData device) in targets)
            {
                if (multiDevice)
                {
                    WriteToStatusStrip("Writing to 0x" + devAddress.ToString("X2"), StatusStripMessageType.Alert);
                    Application.DoEvents();
                }
                ActiveCommAddress = devAddress;
                // Only the displayed device's values go into the register map.
                bool displayed = devAddress == origActiveCommAddr;
                success &= WriteLoadedRegisters(RegisterSpace.DUT, device.NonTestRegisters, false, displayed);
                if (device.TestRegisters.Count > 0)
                {
                    // Test registers can only be written in device test mode, which stays on in GUI test mode.
                    EnterDeviceTestMode();
                    success &= WriteLoadedRegisters(RegisterSpace.DUT, device.TestRegisters, true, displayed);
                    if (!GUITestMode)
                    { ExitDeviceTestMode(); }
                }
            }
            ActiveCommAddress = origActiveCommAddr;

            registerMapForms?.ToList().ForEach(x => x.UpdateRegisterValues());
            blockDiagramForm?.UpdateAllBitFields();
            UpdateGUIENState();
            interruptStatusForm?.UpdatePanel();

            return !success;
        }

        /// <summary>
        /// Writes saved registers of one space to ActiveCommAddress with Write All's filters and its
        /// conditions. The register map follows every write when updateMap is set. Returns false on a bus error.
        /// </summary>
        private bool WriteLoadedRegisters(RegisterSpace registerSpace, List<(int RegisterAddress, byte WriteValue)> registers, bool testRegisters, bool updateMap)
        {
            if (!RegMaps.ContainsKey(registerSpace))
            { return true; }
            RegMap regMap = RegMaps[registerSpace];

            var filtered = registers.Where(x => !regMap.RegistersToSkipInBatchWrite.Contains(x.RegisterAddress));
            // The board maps differ between interface boards, so only registers of the present one are written.
            if (registerSpace != RegisterSpace.DUT)
            { filtered = filtered.Where(x => regMap.Registers.ContainsKey(x.RegisterAddress)); }
            if (!testRegisters && !GUITestMode)
            { filtered = filtered.Where(x => !regMap.TestRegisterAddresses.Contains(x.RegisterAddress) && !regMap.ExcludedRegisters.Contains(x.RegisterAddress)); }
            List<(int RegisterAddress, byte WriteValue)> toWrite = filtered.ToList();
            // AddWriteConditions needs at least one register.
            if (toWrite.Count == 0)
            { return true; }

            bool success = WriteWithConditions(registerSpace, toWrite, updateMap);
            if (updateMap)
            { toWrite.ForEach(x => regMap.SetRegister(x.RegisterAddress, x.WriteValue)); }
            return success;
        }

        /// <summary>
        /// Writes registers of one space to ActiveCommAddress, each group from AddWriteConditions behind its
        /// condition writes, then the condition restores; with updateMap the register map follows the
        /// condition writes. Only the batch write results count toward success; failures of the single
        /// condition writes are not recorded.
        /// </summary>
        private bool WriteWithConditions(RegisterSpace registerSpace, List<(int RegisterAddress, byte WriteValue)> registers, bool updateMap)
        {
            bool success = true;
            List<RegistersWithConditions> writeConditions = AddWriteConditions(registerSpace, registers, out List<(int RegisterAddress, byte WriteValue)> conditionRestores);
            foreach (RegistersWithConditions r in writeConditions)
            {
                foreach (var c in r.Conditions)
                { WriteCondition(registerSpace, c, updateMap); }
                if (updateMap)
                { UpdateGUIENState(); }
                success &= Comm_WriteBytesAndLog(registerSpace, r.Registers.Select(x => ((int, byte))(x.Item1, x.Item2)).ToList());
            }
            //put conditions back to normal
            foreach (var c in conditionRestores)
            { WriteCondition(registerSpace, c, updateMap); }
            return success;
        }

        private void WriteCondition(RegisterSpace registerSpace, (int RegisterAddress, byte WriteValue) condition, bool updateMap)
        {
            Comm_WriteByteAndLog(registerSpace, condition.RegisterAddress, condition.WriteValue);
            if (updateMap)
            { RegMaps[registerSpace].SetRegister(condition.RegisterAddress, condition.WriteValue); }
        }
        #endregion
    }
}
