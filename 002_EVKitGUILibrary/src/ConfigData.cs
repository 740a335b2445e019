using System.Collections.Generic;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Register values of a saved configuration: the AUDINT board and SoundWire master registers, and for
    /// each DUT its address, REVID, control registers and test registers. Filled by EVKitGUI.gatherSaveData,
    /// stored by ConfigTranslator and written back by EVKitGUI.loadConfigData.
    /// </summary>
    public class ConfigData
    {
        /// <summary>
        /// One device of the configuration.
        /// </summary>
        public class DeviceData
        {
            public byte DevAddress { get; }
            public byte RevID { get; }
            public List<(int RegisterAddress, byte WriteValue)> NonTestRegisters { get; }
            public List<(int RegisterAddress, byte WriteValue)> TestRegisters { get; }

            public DeviceData(byte devAddress, byte revID, List<(int, byte)> nonTestRegisters, List<(int, byte)> testRegisters)
            {
                DevAddress = devAddress;
                RevID = revID;
                NonTestRegisters = nonTestRegisters;
                TestRegisters = testRegisters;
            }
        }

        /// <summary>
        /// Version of the GUI that saved the configuration.
        /// </summary>
        public string GUIVersion { get; }
        public List<(int RegisterAddress, byte WriteValue)> AUDINTRegisters { get; } = new List<(int RegisterAddress, byte WriteValue)>();
        public List<(int RegisterAddress, byte WriteValue)> SWMstRegisters { get; } = new List<(int RegisterAddress, byte WriteValue)>();
        public List<DeviceData> Devices { get; } = new List<DeviceData>();

        public ConfigData(string guiVersion)
        {
            GUIVersion = guiVersion;
        }

        public void AddAUDINTRegisters(List<(int, byte)> registers)
        {
            AUDINTRegisters.AddRange(registers);
        }

        public void AddSWMstRegisters(List<(int, byte)> registers)
        {
            SWMstRegisters.AddRange(registers);
        }

        public void AddDevice(byte devAddress, byte revID, List<(int, byte)> nonTestRegisters, List<(int, byte)> testRegisters)
        {
            Devices.Add(new DeviceData(devAddress, revID, nonTestRegisters, testRegisters));
        }
    }
}
