/*
 * Adapts an AI3COM board connection to the CommManager driver contract. AUDINT3Manager keeps a
 * list of connected boards and a serial-to-index map, rebuilds both from AI3.BoardList whenever
 * the board object raises ConnectedBoardsChanged, and passes that change on as BoardsChanged.
 * Selecting a board by serial connects to its BoardList index and installs an I2CRegisterComm over
 * the same AI3COM object. That object turns register reads and writes into the board's 8-bit or
 * 16-bit address DutI2C calls. The cached firmware word is read at construction and after each
 * successful selection, and is cleared when no boards remain.
 */
using AUDINT003Comms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT3
{
    public class AUDINT3Manager : CommManager.ICommDriver
    {
        /// <summary>
        /// Single connection object shared with every I2CRegisterComm this manager creates;
        /// CommManager also exposes it through its AUDINT3 property.
        /// </summary>
        public readonly AI3COM AI3 = null;
        public event EventHandler BoardsChanged;
        private List<CommManager.CommInterfaceInfo> _connectedInterfaces = new List<CommManager.CommInterfaceInfo>();
        /// <summary>
        /// Maps each board's SerialString to its position in AI3.BoardList, because
        /// SelectActiveInterface must pass that index to ConnectToDevice.
        /// </summary>
        private Dictionary<String, int> serial_to_index = null;
        /// <summary>
        /// Raw version word from GetFirmwareVersion; it is 0 before any read succeeds and after the
        /// last board disappears.
        /// </summary>
        private Int16 fw = 0;
        public AUDINT3Manager()
        {
            AI3 = new AUDINT003Comms.AI3COM();
            // The handler is attached before CheckConnection and Connect run, so any
            // ConnectedBoardsChanged raised while connecting already rebuilds the lists.
            AI3.ConnectedBoardsChanged += AI3_cbConnectionChange;
            AI3.CheckConnection();
            AI3.Connect();
            // Fills the lists from the current BoardList, so they exist even if no change event
            // has fired.
            UpdateConnectedInterfaces();
            fw = 0;
            AI3.GetFirmwareVersion(ref fw);
        }

        private void AI3_cbConnectionChange(object sender, EventArgs e)
        {
            // The lists are rebuilt before BoardsChanged is raised, so subscribers such as
            // CommManager see the new ConnectedInterfaces and, when no boards remain, an
            // ActiveInterface that is already null.
            UpdateConnectedInterfaces();
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateConnectedInterfaces()
        {
            // Both collections are replaced, not cleared, so an enumeration handed out earlier by
            // ConnectedInterfaces keeps the old list.
            serial_to_index = new Dictionary<String, int>();
            _connectedInterfaces = new List<CommManager.CommInterfaceInfo>();
            for (int idx = 0; idx < AI3.BoardList.Count; idx++)
            {
                // Dictionary.Add throws ArgumentException if two boards report the same
                // SerialString.
                serial_to_index.Add(AI3.BoardList[idx].SerialString, idx);
                _connectedInterfaces.Add(new CommManager.CommInterfaceInfo(CommManager.CommInterfaceType.AUDINT3, AI3.BoardList[idx].SerialString));
            }
            // With no boards the selected interface and firmware word are dropped; while any board
            // remains, ActiveInterface is left as it was.
            if (ConnectedInterfaces.Count() == 0) //when AI3.BoardList = 0
            {
                ActiveInterface = null;
                fw = 0;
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
        public CommManager.Protocol ActiveProtocol
        {
            get => CommManager.Protocol.I2C;
        }
        public UInt16 ActiveFirmware
        {
            // The signed word is cast to unsigned, so for example -1 reads as 65535.
            get => (UInt16)fw;
        }
        public bool SelectActiveInterface(string serialNumber, CommManager.Protocol protocol)
        {
            if (protocol != CommManager.Protocol.I2C)
                throw new System.ArgumentException("AUDINT3 only supports the I2C protocol.");
            // The new I2CRegisterComm is installed before connecting, so it stays in place even
            // when ConnectToDevice returns false.
            ActiveInterface = new I2CRegisterComm(AI3);
            // The indexer throws KeyNotFoundException for a serial that is not in the most
            // recently rebuilt map.
            bool retval = AI3.ConnectToDevice(serial_to_index[serialNumber]);

            if(retval) //added to allow updating of firmware banner
                AI3.GetFirmwareVersion(ref fw);

            return retval;
        }
        public string GetFirmwareBanner()
        {
            // Reads a fresh version into a local and leaves the cached fw untouched.
            Int16 fw_temp = 0;
            AI3.GetFirmwareVersion(ref fw_temp);
            // The high byte and the low byte are printed in hex and joined by a dot, so 0x0A1F
            // gives "FW Ver A.1F".
            return string.Format("Audio Interface 3, (FW Ver {0:X}.{1:X})", fw_temp >> 8, (byte)fw_temp);
        }
    }
    /// <summary>
    /// Every method ignores its registerSpace argument, so all register spaces reach the same I2C
    /// target, which is chosen only by slaveAddress.
    /// </summary>
    public class I2CRegisterComm : CommManager.IRegisterComms
    {
        private readonly AI3COM ai3;
        public I2CRegisterComm(AI3COM ai3Source)
        {
            ai3 = ai3Source;
        }
        public bool DevicePresent(CommManager.RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            return ai3.DUTI2CDevicePresent(slaveAddress);
        }

        public bool WriteRegister(CommManager.RegisterSpace registerSpace, int regAddress, byte data, 
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // 16-bit mode casts regAddress to UInt16 and 8-bit mode casts it to Byte, keeping only
            // the low bits; for example, 0x1234 is sent as 0x34 in 8-bit mode.
            if (addressLength == RegisterMapTypes.AddressWidth.SixteenBit)
            {
                return ai3.DutI2CWriteSingleRegister_16bit(slaveAddress, (UInt16)regAddress, data);
            }
            else
            {
                return ai3.DutI2CWriteSingleRegister_8bit(slaveAddress, (Byte)regAddress, data);
            }
        }

        public bool WriteRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, List<byte> data, 
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            if (addressLength == RegisterMapTypes.AddressWidth.SixteenBit)
            {
                // The count is cast to Byte, so 256 bytes would be sent with a count of 0;
                // CommManager batches hold at most 201 entries.
                return ai3.DutI2CWriteMultipleRegisters_16bit(slaveAddress, (UInt16)regAddress, (Byte)data.Count, data.ToArray());
            }
            else
            {
                return ai3.DutI2CWriteMultipleRegisters_8bit(slaveAddress, (Byte)regAddress, (Byte)data.Count, data.ToArray());
            }
        }

        public bool ReadRegister(CommManager.RegisterSpace registerSpace, int regAddress, out byte data, 
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // data is set before the call because the driver takes it by ref, which needs an
            // assigned variable.
            data = 0x00;
            if (addressLength == RegisterMapTypes.AddressWidth.SixteenBit)
            {
                return ai3.DutI2CReadSingleRegister_16bit(slaveAddress, (UInt16)regAddress, ref data);
            }
            else
            {
                return ai3.DutI2CReadSingleRegister_8bit(slaveAddress, (Byte)regAddress, ref data);
            }
        }

        public bool ReadRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, 
            RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // The buffer is sized to count and passed by ref, and its contents are returned as a
            // list even when retval is false.
            byte[] data_temp = new byte[Convert.ToInt32(count)];
            bool retval = false;
            if (addressLength == RegisterMapTypes.AddressWidth.SixteenBit)
            {
                retval = ai3.DutI2CReadMultipleRegisters_16bit(slaveAddress, (UInt16)regAddress, count, ref data_temp);
            }
            else
            {
                retval = ai3.DutI2CReadMultipleRegisters_8bit(slaveAddress, (Byte)regAddress, count, ref data_temp);
            }
            data = data_temp.ToList();
            return retval;
        }
        public bool SetBaudRate(double desiredBaud, out double actualBaud)
        {
            // actualBaud starts at 0 and the driver fills it in.
            actualBaud = 0;
            return ai3.DutI2CSetBaudRate(desiredBaud, ref actualBaud);
        }
    }

}
