// Stand-in for the board side of the vendor drivers AI2COM, AI3COM and AI4COM: the list of
// attached boards, connecting to one, and the registers of its FPGA, SoundWire master and DUT
// devices, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINTStubs
{
    public class BoardInfo
    {
        public string SerialString { get; }
        public BoardInfo(string serialString) { SerialString = serialString; }
    }

    /// <summary>
    /// At most one simulated board per driver object. EVKIT_STUB_BOARD names the board attached at
    /// start: unset or AUDINT4 (the default), AUDINT2, AUDINT3, or none. EVKIT_STUB_DUTS lists the
    /// addresses in hex, comma-separated, at which the board has a DUT on its DUT bus (unset: 0x00),
    /// each with its own registers; unwritten registers read 0.
    /// </summary>
    public abstract class StubBoard
    {
        public event EventHandler ConnectedBoardsChanged;
        public List<BoardInfo> BoardList { get; } = new List<BoardInfo>();

        private readonly string boardName;
        private readonly string dutBus;
        private readonly short firmware;
        private int connectedIndex = -1;
        private Dictionary<string, Dictionary<int, byte>> memory = new Dictionary<string, Dictionary<int, byte>>();

        protected StubBoard(string boardName, string dutBus, short firmware)
        {
            this.boardName = boardName;
            this.dutBus = dutBus;
            this.firmware = firmware;
            string chosen = Environment.GetEnvironmentVariable("EVKIT_STUB_BOARD");
            if (string.Equals(string.IsNullOrEmpty(chosen) ? "AUDINT4" : chosen, boardName, StringComparison.OrdinalIgnoreCase))
                SetBoardAttached(true);
        }

        /// <summary>
        /// Test hook: plugs the board in with all registers at 0, or pulls it out, then raises
        /// ConnectedBoardsChanged.
        /// </summary>
        public void SetBoardAttached(bool attached)
        {
            BoardList.Clear();
            connectedIndex = -1;
            memory = new Dictionary<string, Dictionary<int, byte>>();
            if (attached)
            {
                BoardList.Add(new BoardInfo(boardName + "-0001"));
                string duts = Environment.GetEnvironmentVariable("EVKIT_STUB_DUTS");
                foreach (string store in new[] { "FPGA", "SWM" }.Concat((string.IsNullOrEmpty(duts) ? "0x00" : duts).Split(',').Select(x => Dut(dutBus, Convert.ToByte(x.Trim(), 16)))))
                    memory[store] = new Dictionary<int, byte>();
            }
            ConnectedBoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CheckConnection() => BoardList.Count > 0;
        public bool Connect() => ConnectToDevice(0);
        public bool ConnectToDevice(int boardIndex)
        {
            if (boardIndex < 0 || boardIndex >= BoardList.Count)
                return false;
            connectedIndex = boardIndex;
            return true;
        }
        public bool GetFirmwareVersion(ref short fw)
        {
            if (!Connected)
                return false;
            fw = firmware;
            return true;
        }

        protected bool Connected => connectedIndex >= 0;

        internal string Description => !Connected ? "No board connected"
            : string.Format("{0}, FW Ver {1:X}.{2:X}", BoardList[connectedIndex].SerialString, firmware >> 8, (byte)firmware);

        protected static string Dut(string bus, byte address) => bus + ":" + address;

        protected bool Present(string store) => Connected && memory.ContainsKey(store);

        /// <summary>
        /// The DUT's revision ID at 0x21FF is read-only: the test-mode code written there is not kept.
        /// </summary>
        protected bool Write(string store, int reg, IEnumerable<byte> data)
        {
            if (!Present(store))
                return false;
            foreach (byte b in data)
            {
                if (reg != 0x21FF || store == "FPGA" || store == "SWM")
                    memory[store][reg] = b;
                reg++;
            }
            return true;
        }

        /// <summary>
        /// Fills the first count entries of the caller's buffer.
        /// </summary>
        protected bool Read(string store, int reg, byte count, byte[] data)
        {
            if (!Present(store))
                return false;
            for (int i = 0; i < count; i++)
                data[i] = memory[store].TryGetValue(reg + i, out byte b) ? b : (byte)0;
            return true;
        }
    }

    /// <summary>
    /// Board with an FPGA (AUDINT registers), a SoundWire master, and a DUT reached over I2C or
    /// SoundWire. Its DUT sits on SoundWire.
    /// </summary>
    public abstract class FPGABoard : StubBoard
    {
        private readonly short fpgaImage;
        protected FPGABoard(string boardName, short firmware, short fpgaImage) : base(boardName, "SW", firmware)
        {
            this.fpgaImage = fpgaImage;
        }

        public bool GetFPGAVersion(ref short image)
        {
            if (!Connected)
                return false;
            image = fpgaImage;
            return true;
        }

        public bool DutI2CDevicePresent(byte address) => Present(Dut("I2C", address));
        public bool DutSWDevicePresent(byte deviceNumber) => Present(Dut("SW", deviceNumber));
        public bool DutI2CWriteRegisters(byte address, UInt16 reg, byte[] data) => Write(Dut("I2C", address), reg, data);
        public bool DutI2CReadRegisters(byte address, UInt16 reg, byte count, ref byte[] data) => Read(Dut("I2C", address), reg, count, data);
        public bool DutSWWriteRegisters(byte deviceNumber, UInt16 reg, byte[] data) => Write(Dut("SW", deviceNumber), reg, data);
        public bool DutSWReadRegisters(byte deviceNumber, UInt16 reg, byte count, ref byte[] data) => Read(Dut("SW", deviceNumber), reg, count, data);
        public bool FPGAWriteRegisters(UInt16 reg, byte[] data) => Write("FPGA", reg, data);
        public bool FPGAReadRegisters(UInt16 reg, byte count, ref byte[] data) => Read("FPGA", reg, count, data);
        public bool SWMasterWriteRegisters(UInt16 reg, byte[] data) => Write("SWM", reg, data);
        public bool SWMasterReadRegisters(UInt16 reg, byte count, ref byte[] data) => Read("SWM", reg, count, data);
    }
}
