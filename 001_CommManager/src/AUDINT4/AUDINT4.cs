/*
 * Drives AUDINT4 boards through one AI4COM object. AUDINT4Manager lists the connected boards by
 * serial, selects one with a protocol, and exposes an AI4RegisterComm that sends each register
 * call to the FPGA, the SoundWire master or the DUT. AI4COM's board-change and MCLK events are
 * re-raised from the manager, with the board list rebuilt before BoardsChanged fires.
 * ActiveInterface stays null until SelectActiveInterface succeeds in creating it. Every register
 * call goes through the shared AI4COM object, since AI4RegisterComm keeps no board identity of its
 * own.
 */
using AUDINT4Comms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT4
{
    /// <summary>
    /// Driver for AUDINT4 boards: the DUT over I2C or SoundWire, plus the board's FPGA registers,
    /// SoundWire master and MCLK.
    /// </summary>
    public class AUDINT4Manager : CommManager.ICommDriver, CommManager.IHasFPGA
    {
        public readonly AI4COM AI4 = null;
        public event EventHandler BoardsChanged;
        /// <summary>
        /// Raised with this manager as sender, since CommManager forwards only the active driver's
        /// changes.
        /// </summary>
        public event CommManager.MCLKChangedEventHandler MCLKChanged;
        private List<CommManager.CommInterfaceInfo> _connectedInterfaces = new List<CommManager.CommInterfaceInfo>();
        /// <summary>
        /// Maps a serial to its index in AI4.BoardList, the value ConnectToDevice expects. It is
        /// recreated on each board change.
        /// </summary>
        private Dictionary<String, int> serial_to_index = null;
        /// <summary>
        /// Version words cached from the board. They are filled at construction and after a
        /// successful selection, and reset to 0 when the last board disappears.
        /// </summary>
        private Int16 fw = 0;
        private Int16 fpga = 0;
        public AUDINT4Manager()
        {
            AI4 = new AUDINT4Comms.AI4COM();
            // Handlers are attached before CheckConnection and Connect, so changes raised during
            // those calls are already handled.
            AI4.ConnectedBoardsChanged += AI4_cbConnectionChange;
            // Passes the frequency through unchanged but swaps the sender for this manager. With
            // no listener, the null-conditional call does nothing.
            AI4.MclkFrequencyChanged += (sender, frequency) => MCLKChanged?.Invoke(this, frequency);
            AI4.CheckConnection();
            AI4.Connect();
            // Fills the list once at startup, because the change handler fires only on later
            // changes.
            UpdateConnectedInterfaces();
            AI4.GetFirmwareVersion(ref fw);
            AI4.GetFPGAVersion(ref fpga);
        }

        private void AI4_cbConnectionChange(object sender, EventArgs e)
        {
            // Rebuilding first means BoardsChanged listeners read the updated ConnectedInterfaces.
            UpdateConnectedInterfaces();
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateConnectedInterfaces()
        {
            // New collections are assigned instead of clearing the old ones, so an earlier
            // enumerable from ConnectedInterfaces still sees the previous boards.
            serial_to_index = new Dictionary<String, int>();
            _connectedInterfaces = new List<CommManager.CommInterfaceInfo>();
            for (int idx = 0; idx < AI4.BoardList.Count; idx++)
            {
                // Each serial becomes a dictionary key, so a serial appearing twice makes
                // Dictionary.Add throw.
                serial_to_index.Add(AI4.BoardList[idx].SerialString, idx);
                _connectedInterfaces.Add(new CommManager.CommInterfaceInfo(CommManager.CommInterfaceType.AUDINT4, AI4.BoardList[idx].SerialString));
            }
            // Only when no boards remain are ActiveInterface and the versions reset. Otherwise
            // they are left untouched.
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
            // Reinterprets the signed value as unsigned; a stored -2 reads as 0xFFFE.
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
                throw new System.ArgumentException("AUDINT4 supports only the I2C and SoundWire protocols.");
            // The protocol and a new AI4RegisterComm are set before the serial lookup and
            // ConnectToDevice. An unknown serial or a failed connect still leaves them replaced.
            ActiveProtocol = protocol;
            ActiveInterface = new AI4RegisterComm(AI4, protocol);
            bool retval = AI4.ConnectToDevice(serial_to_index[serialNumber]);

            if (retval)
            {
                // Only a successful connect refreshes the versions; on failure the earlier values
                // remain.
                AI4.GetFirmwareVersion(ref fw);
                AI4.GetFPGAVersion(ref fpga);
            }
            return retval;
        }
        public string GetFirmwareBanner()
        {
            Int16 fw_temp = 0;
            // Queries the board afresh instead of using fw. For fw_temp 0x0210, the high byte 2
            // and low byte 0x10 give "FW Ver 2.10".
            AI4.GetFirmwareVersion(ref fw_temp);
            return string.Format("Audio Interface 4, (FW Ver {0:X}.{1:X})", fw_temp >> 8, (byte)fw_temp);
        }
    }
    /// <summary>
    /// Register access through AI4COM. DUT goes to the chip on the selected protocol's bus, with
    /// slaveAddress as I2C address or SoundWire device number; AUDINT goes to the FPGA and SWMaster
    /// to the SoundWire master, both ignoring slaveAddress.
    /// </summary>
    public class AI4RegisterComm : CommManager.IRegisterComms
    {
        private readonly AI4COM ai4;
        /// <summary>
        /// The protocol is chosen once per instance; a new selection builds a new AI4RegisterComm.
        /// Every protocol except SoundWire takes the I2C calls.
        /// </summary>
        private readonly bool soundWire;
        public AI4RegisterComm(AI4COM ai4Source, CommManager.Protocol protocol)
        {
            ai4 = ai4Source;
            soundWire = protocol == CommManager.Protocol.SoundWire;
        }
        public bool DevicePresent(CommManager.RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            // Outside the DUT space, presence just reflects the board connection, and slaveAddress
            // is ignored.
            if (registerSpace != CommManager.RegisterSpace.DUT)
                return ai4.CheckConnection();
            return soundWire ? ai4.DutSWDevicePresent(slaveAddress) : ai4.DutI2CDevicePresent(slaveAddress);
        }

        public bool WriteRegister(CommManager.RegisterSpace registerSpace, int regAddress, byte data,
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // Wraps the byte in a one-element list so single and sequence writes share one routing
            // path.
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
                    return ai4.FPGAWriteRegisters(reg, data.ToArray());
                case CommManager.RegisterSpace.SWMaster:
                    return ai4.SWMasterWriteRegisters(reg, data.ToArray());
                default:
                    return soundWire ? ai4.DutSWWriteRegisters(slaveAddress, reg, data.ToArray()) : ai4.DutI2CWriteRegisters(slaveAddress, reg, data.ToArray());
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
            // Allocated with count entries before the read; for a count of 0 the returned list is
            // empty.
            byte[] data_temp = new byte[count];
            bool retval;
            // Mirrors the write narrowing: EightBit turns 0x0456 into 0x56, while sixteen-bit mode
            // drops bits above 16, so 0x10456 becomes 0x0456.
            UInt16 reg = addressLength == RegisterMapTypes.AddressWidth.EightBit ? (Byte)regAddress : (UInt16)regAddress;
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.AUDINT:
                    retval = ai4.FPGAReadRegisters(reg, count, ref data_temp);
                    break;
                case CommManager.RegisterSpace.SWMaster:
                    retval = ai4.SWMasterReadRegisters(reg, count, ref data_temp);
                    break;
                default:
                    // DUT, and any unlisted space, reaches the chip over the protocol set at
                    // construction, using slaveAddress as the I2C address or SoundWire device
                    // number.
                    retval = soundWire ? ai4.DutSWReadRegisters(slaveAddress, reg, count, ref data_temp) : ai4.DutI2CReadRegisters(slaveAddress, reg, count, ref data_temp);
                    break;
            }
            // The list is copied from the array data_temp refers to after the ref read returns, so
            // it holds whatever the read left there.
            data = data_temp.ToList();
            return retval;
        }
    }

}
