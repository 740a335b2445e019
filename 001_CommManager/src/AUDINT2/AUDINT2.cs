/*
 * Drives AUDINT2 boards through one AI2COM object. AUDINT2Manager tracks the connected boards by
 * serial, picks one as active, and hands out an AI2RegisterComm that routes register reads and
 * writes by register space. The manager rebuilds its board list whenever AI2COM reports a change,
 * then raises BoardsChanged. SelectActiveInterface must run before ActiveInterface is non-null; it
 * binds a new AI2RegisterComm to the chosen protocol and connects by the board's position in
 * BoardList. AI2RegisterComm holds no serial or index of its own and reaches the board only
 * through the shared AI2COM object.
 */
using AUDINT2Comms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT2
{
    /// <summary>
    /// Driver for AUDINT2 boards: the DUT over I2C or SoundWire, plus the board's FPGA registers
    /// and SoundWire master.
    /// </summary>
    public class AUDINT2Manager : CommManager.ICommDriver, CommManager.IHasFPGA
    {
        public readonly AI2COM AI2 = null;
        public event EventHandler BoardsChanged;
        private List<CommManager.CommInterfaceInfo> _connectedInterfaces = new List<CommManager.CommInterfaceInfo>();
        /// <summary>
        /// Maps each serial to its position in AI2.BoardList, which is the index ConnectToDevice
        /// takes. It is rebuilt on every board change.
        /// </summary>
        private Dictionary<String, int> serial_to_index = null;
        /// <summary>
        /// These are cached version words. They are read at construction and after each successful
        /// selection, and zeroed once no board is left.
        /// </summary>
        private Int16 fw = 0;
        private Int16 fpga = 0;
        public AUDINT2Manager()
        {
            AI2 = new AUDINT2Comms.AI2COM();
            // The handler is subscribed before CheckConnection and Connect, so any board change
            // raised during those calls already rebuilds the list.
            AI2.ConnectedBoardsChanged += AI2_cbConnectionChange;
            AI2.CheckConnection();
            AI2.Connect();
            // The list is built here as well, because the handler runs only when a change is
            // reported.
            UpdateConnectedInterfaces();
            AI2.GetFirmwareVersion(ref fw);
            AI2.GetFPGAVersion(ref fpga);
        }

        private void AI2_cbConnectionChange(object sender, EventArgs e)
        {
            // The list is rebuilt before BoardsChanged is raised, so listeners that read
            // ConnectedInterfaces see the new boards.
            UpdateConnectedInterfaces();
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateConnectedInterfaces()
        {
            // Both collections are replaced rather than cleared, so an enumerable handed out
            // earlier by ConnectedInterfaces keeps the old list.
            serial_to_index = new Dictionary<String, int>();
            _connectedInterfaces = new List<CommManager.CommInterfaceInfo>();
            for (int idx = 0; idx < AI2.BoardList.Count; idx++)
            {
                // Serials are dictionary keys, so Dictionary.Add throws on a repeated serial.
                serial_to_index.Add(AI2.BoardList[idx].SerialString, idx);
                _connectedInterfaces.Add(new CommManager.CommInterfaceInfo(CommManager.CommInterfaceType.AUDINT2, AI2.BoardList[idx].SerialString));
            }
            // With no board left, the selection and the versions are cleared. While boards remain,
            // they are kept as they are.
            if (ConnectedInterfaces.Count() == 0)
            {
                ActiveInterface = null;
                fw = 0;
                fpga = 0;
            }
        }

        public IEnumerable<CommManager.CommInterfaceInfo> ConnectedInterfaces
        {
            get
            {
                return _connectedInterfaces;
            }
        }
        public CommManager.IRegisterComms ActiveInterface { get; private set; } = null;
        public CommManager.Protocol ActiveProtocol { get; private set; } = CommManager.Protocol.I2C;
        public UInt16 ActiveFirmware
        {
            // The cast reinterprets the signed word; for example, -1 reads as 0xFFFF.
            get => (UInt16)fw;
        }
        public UInt16 ActiveFPGAImage
        {
            get => (UInt16)fpga;
        }
        /// <summary>
        /// Throws ArgumentException for SPI. An unknown serial throws KeyNotFoundException from
        /// serial_to_index.
        /// </summary>
        public bool SelectActiveInterface(string serialNumber, CommManager.Protocol protocol)
        {
            if (protocol == CommManager.Protocol.SPI)
                throw new System.ArgumentException("AUDINT2 supports only the I2C and SoundWire protocols.");
            // ActiveProtocol and ActiveInterface are replaced before the serial lookup and the
            // connect. They therefore already hold the new protocol when the lookup throws or
            // ConnectToDevice returns false.
            ActiveProtocol = protocol;
            ActiveInterface = new AI2RegisterComm(AI2, protocol);
            bool retval = AI2.ConnectToDevice(serial_to_index[serialNumber]);

            if (retval)
            {
                // Versions are refreshed only on success, so a failed connect leaves the previous
                // values.
                AI2.GetFirmwareVersion(ref fw);
                AI2.GetFPGAVersion(ref fpga);
            }
            return retval;
        }
        public string GetFirmwareBanner()
        {
            Int16 fw_temp = 0;
            // The version is read from the board on each call instead of using the cached fw. For
            // fw_temp 0x0123, the high byte gives 1 and the low byte 0x23, so the banner shows "FW
            // Ver 1.23".
            AI2.GetFirmwareVersion(ref fw_temp);
            return string.Format("Audio Interface 2, (FW Ver {0:X}.{1:X})", fw_temp >> 8, (byte)fw_temp);
        }
    }
    /// <summary>
    /// Register access through AI2COM. DUT goes to the chip on the selected protocol's bus, with
    /// slaveAddress as I2C address or SoundWire device number; AUDINT goes to the FPGA and SWMaster
    /// to the SoundWire master, both ignoring slaveAddress.
    /// </summary>
    public class AI2RegisterComm : CommManager.IRegisterComms
    {
        private readonly AI2COM ai2;
        /// <summary>
        /// This is fixed at construction, and SelectActiveInterface creates a new instance for each
        /// protocol choice. Any protocol other than SoundWire uses the I2C calls.
        /// </summary>
        private readonly bool soundWire;
        public AI2RegisterComm(AI2COM ai2Source, CommManager.Protocol protocol)
        {
            ai2 = ai2Source;
            soundWire = protocol == CommManager.Protocol.SoundWire;
        }
        public bool DevicePresent(CommManager.RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            // For AUDINT and SWMaster, presence only means the board is connected, and
            // slaveAddress is not used.
            if (registerSpace != CommManager.RegisterSpace.DUT)
                return ai2.CheckConnection();
            return soundWire ? ai2.DutSWDevicePresent(slaveAddress) : ai2.DutI2CDevicePresent(slaveAddress);
        }

        public bool WriteRegister(CommManager.RegisterSpace registerSpace, int regAddress, byte data,
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // A single byte is written as a one-element sequence, so both paths share the same
            // address narrowing and space routing.
            return WriteRegisterSequence(registerSpace, regAddress, new List<byte> { data }, addressLength, slaveAddress);
        }

        public bool WriteRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, List<byte> data,
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // Eight-bit mode keeps only the low byte of regAddress.
            UInt16 reg = addressLength == RegisterMapTypes.AddressWidth.EightBit ? (Byte)regAddress : (UInt16)regAddress;
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.AUDINT:
                    return ai2.FPGAWriteRegisters(reg, data.ToArray());
                case CommManager.RegisterSpace.SWMaster:
                    return ai2.SWMasterWriteRegisters(reg, data.ToArray());
                default:
                    return soundWire ? ai2.DutSWWriteRegisters(slaveAddress, reg, data.ToArray()) : ai2.DutI2CWriteRegisters(slaveAddress, reg, data.ToArray());
            }
        }

        public bool ReadRegister(CommManager.RegisterSpace registerSpace, int regAddress, out byte data,
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // Reads a one-byte sequence and takes its first element.
            bool retval = ReadRegisterSequence(registerSpace, regAddress, 1, out List<byte> bytes, addressLength, slaveAddress);
            data = bytes[0];
            return retval;
        }

        /// <summary>
        /// The returned list always has count bytes, zero where the read failed.
        /// </summary>
        public bool ReadRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data,
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // The buffer is sized to count before the call, so a count of 0 yields an empty list.
            byte[] data_temp = new byte[count];
            bool retval;
            // Same narrowing as the write path: with EightBit, 0x1234 becomes 0x34. Otherwise the
            // cast keeps the low 16 bits, so 0x12345 becomes 0x2345.
            UInt16 reg = addressLength == RegisterMapTypes.AddressWidth.EightBit ? (Byte)regAddress : (UInt16)regAddress;
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.AUDINT:
                    retval = ai2.FPGAReadRegisters(reg, count, ref data_temp);
                    break;
                case CommManager.RegisterSpace.SWMaster:
                    retval = ai2.SWMasterReadRegisters(reg, count, ref data_temp);
                    break;
                default:
                    // DUT, and any space value other than the two above, goes to the chip on the
                    // protocol fixed at construction, addressed by slaveAddress.
                    retval = soundWire ? ai2.DutSWReadRegisters(slaveAddress, reg, count, ref data_temp) : ai2.DutI2CReadRegisters(slaveAddress, reg, count, ref data_temp);
                    break;
            }
            // The list is built after the call from whatever array data_temp refers to once the
            // ref read returns.
            data = data_temp.ToList();
            return retval;
        }
    }

}
