/*
 * Exercises the communication manager with no hardware, using the virtual interface it starts on
 * and an AUDINT4 board object that a test attaches with SetBoardAttached. Tests first attach the
 * board, then find it in ConnectedInterfaces, then select it with SelectActiveInterface under a
 * protocol, and each step depends on the one before. Until the board is selected, calls go to the
 * interface the manager starts with. The facts cover per-space storage, routing each register
 * space to the board's own memory, MCLK change events, falling back when the board goes away, and
 * the register maps the manager carries.
 */
using System.Collections.Generic;
using System.Linq;
using CommManager;
using RegisterMapTypes;
using Xunit;

namespace CommManager.Tests
{
    using Manager = global::CommManager.CommManager;

    public class CommManagerTests
    {
        /// <summary>
        /// Attaching only makes the board appear in ConnectedInterfaces. It is not selected, so
        /// reads, writes and MCLK events still go through the starting interface.
        /// </summary>
        private static Manager NewManager()
        {
            var cm = new Manager();
            cm.AUDINT4.SetBoardAttached(true);
            return cm;
        }

        /// <summary>
        /// Single throws unless exactly one AUDINT4 entry is listed, and the assert fails the test
        /// if selection returns false, so a caller gets a manager with AUDINT4 active under the
        /// given protocol.
        /// </summary>
        private static Manager SelectAUDINT4(Protocol protocol)
        {
            var cm = NewManager();
            var board = cm.ConnectedInterfaces.Single(x => x.Type == CommInterfaceType.AUDINT4);
            Assert.True(cm.SelectActiveInterface(board.Type, board.SerialNumber, protocol));
            return cm;
        }

        [Fact]
        public void VirtualBoardKeepsWritesPerSpaceAndSplitsBatchesAtGaps()
        {
            var cm = NewManager();
            // The starting interface reports no device at number 0x00, yet the writes below still
            // succeed and read back.
            Assert.False(cm.DevicePresent(RegisterSpace.DUT, 0x00));
            Assert.True(cm.WriteRegisters(RegisterSpace.DUT, new List<(int, byte)> { (0x2010, 1), (0x2011, 2), (0x2020, 3) }));
            Assert.True(cm.WriteRegister(RegisterSpace.AUDINT, 0x2010, 9));
            // The requested addresses are not contiguous: 0x2010 to 0x2012 run together, and
            // 0x2020 follows a gap. Values return in request order, and 0x2012, never written,
            // comes back as 0.
            Assert.True(cm.ReadRegisters(RegisterSpace.DUT, new List<int> { 0x2010, 0x2011, 0x2012, 0x2020 }, out var data));
            Assert.Equal(new List<(int, byte)> { (0x2010, 1), (0x2011, 2), (0x2012, 0), (0x2020, 3) }, data);
            // The AUDINT write to the same address 0x2010 left the DUT value 1 intact, and AUDINT
            // keeps its own 9, so the spaces do not share storage.
            Assert.True(cm.ReadRegister(RegisterSpace.AUDINT, 0x2010, out byte audint));
            Assert.Equal(9, audint);
            // Empty lists send and read nothing.
            Assert.True(cm.WriteRegisters(RegisterSpace.DUT, new List<(int, byte)>()));
            Assert.True(cm.ReadRegisters(RegisterSpace.DUT, new List<int>(), out var none));
            Assert.Empty(none);
        }

        [Fact]
        public void AUDINT4RoutesEachSpaceToItsOwnBoardMemory()
        {
            var cm = SelectAUDINT4(Protocol.SoundWire);
            // Under SoundWire the board answers at device 0x00 but not at 0x01.
            Assert.True(cm.DevicePresent(RegisterSpace.DUT, 0x00));
            Assert.False(cm.DevicePresent(RegisterSpace.DUT, 0x01));
            // 0xFF is passed through as a device number, and no device answers there.
            Assert.False(cm.WriteRegister(RegisterSpace.DUT, 0x02, 0x10));

            // With device 0x00 given explicitly, the same kind of write succeeds.
            Assert.True(cm.WriteRegister(RegisterSpace.DUT, 0x02, 0x11, 0x00));
            Assert.True(cm.WriteRegisters(RegisterSpace.AUDINT, new List<(int, byte)> { (0x02, 0x22), (0x03, 0x23) }));
            Assert.True(cm.WriteRegister(RegisterSpace.SWMaster, 0x02, 0x33));
            // The board's own per-space readers confirm where each write landed: address 0x02
            // holds 0x11 in DUT memory at device 0x00, 0x22 in FPGA memory and 0x33 in SW master
            // memory.
            var ai4 = cm.AUDINT4;
            byte[] b = new byte[2];
            // b has room for two bytes because the FPGA read takes two; the single-register reads
            // check only b[0].
            Assert.True(ai4.DutSWReadRegisters(0x00, 0x02, 1, ref b) && b[0] == 0x11);
            Assert.True(ai4.FPGAReadRegisters(0x02, 2, ref b) && b[0] == 0x22 && b[1] == 0x23);
            Assert.True(ai4.SWMasterReadRegisters(0x02, 1, ref b) && b[0] == 0x33);
            Assert.True(cm.ReadRegister(RegisterSpace.DUT, 0x02, out byte dut, 0x00));
            Assert.Equal(0x11, dut);

            // The same board under I2C reaches no DUT: this one sits on SoundWire.
            cm.SelectActiveInterface(CommInterfaceType.AUDINT4, cm.ActiveInterfaceSerialNumber, Protocol.I2C);
            Assert.False(cm.DevicePresent(RegisterSpace.DUT, 0x00));
        }

        [Fact]
        public void MCLKChangeReachesActiveMCLKChangedOnlyWhileAUDINT4IsActive()
        {
            var cm = NewManager();
            var heard = new List<double>();
            cm.ActiveMCLKChanged += heard.Add;
            // While the starting interface is active, the MCLK change below raises no
            // ActiveMCLKChanged.
            double hz = 19200000;
            cm.AUDINT4.SetMclkFrequency(hz, ref hz);
            Assert.Empty(heard);

            var board = cm.ConnectedInterfaces.Single(x => x.Type == CommInterfaceType.AUDINT4);
            cm.SelectActiveInterface(board.Type, board.SerialNumber, Protocol.SoundWire);
            hz = 32000000;
            cm.AUDINT4.SetMclkFrequency(hz, ref hz);
            // Setting the same 32 MHz a second time adds nothing to heard, so an unchanged rate is
            // reported once.
            cm.AUDINT4.SetMclkFrequency(hz, ref hz);
            Assert.Equal(new[] { 32000000.0 }, heard);
        }

        [Fact]
        public void BoardGoingAwayFallsBackToVirtual()
        {
            var cm = SelectAUDINT4(Protocol.SoundWire);
            int changes = 0;
            cm.BoardsChanged += (s, e) => changes++;
            // Detaching the active board raises BoardsChanged once and leaves the manager on
            // Virtual with no serial number.
            cm.AUDINT4.SetBoardAttached(false);

            Assert.Equal(1, changes);
            Assert.Equal(CommInterfaceType.Virtual, cm.ActiveInterfaceType);
            Assert.Null(cm.ActiveInterfaceSerialNumber);
            Assert.False(cm.DevicePresent(RegisterSpace.DUT, 0x00));
            // After the fallback, DUT writes at device 0x00 are still stored and returned, even
            // though DevicePresent reports no device there.
            Assert.True(cm.WriteRegister(RegisterSpace.DUT, 0x2000, 0x77, 0x00));
            Assert.True(cm.ReadRegister(RegisterSpace.DUT, 0x2000, out byte value, 0x00));
            Assert.Equal(0x77, value);
            Assert.Equal("", cm.GetFirmwareBanner());
        }

        [Fact]
        public void ResourceMapsParseWithNamedFieldsAndAddressWidths()
        {
            var cm = NewManager();
            // Both AUDINT maps must define these six fields, whichever board is active.
            string[] audintFields = { "SW_EN", "SW_PB_SRC", "BCLK_DIV", "LRCK_DIV", "I2S_ROLE", "SYNC_EDGE" };
            RegMap audint4 = cm.ActiveAUDINTRegMap;
            // With AUDINT4 attached but not selected, the AUDINT map uses eight-bit addresses.
            // Selecting AUDINT2 below switches to a map with sixteen-bit addresses and the same
            // field names.
            Assert.Equal(AddressWidth.EightBit, audint4.RegisterAddressWidth);
            Assert.All(audintFields, x => Assert.True(audint4.BitFields.ContainsKey(x), x));

            RegMap swm = cm.ActiveSWMasterRegMap;
            Assert.Equal(AddressWidth.SixteenBit, swm.RegisterAddressWidth);
            // Each listed field must exist, and every register it occupies must lie in 256 to 568,
            // which is 0x100 to 0x238.
            Assert.All(new[] { "DP1_EN_CH1_B0", "DP2_EN_CH1_B0", "DP2_EN_CH2_B0", "DP1_WORDLEN", "DP2_WORDLEN", "DP2_HSTART_B0", "DP2_HSTOP_B0",
                "DP2_SAMPINT_B0", "CPORT_MAXCOL_B0", "SW_CPORT_ROWCTRL", "CLOCK_SCALE", "BUSRST_EXE", "CLKSTP_EXE", "MSTWAKE_EXE", "SSP_NUM_FRAMES" },
                x => Assert.True(swm.BitFields.TryGetValue(x, out var bf) && bf.RegisterAddresses.All(a => a >= 256 && a <= 568), x));
            Assert.Equal(16, swm.BitFields["DP2_SAMPINT_B0"].Width);
            // Registers skipped in batch writes must be real registers of the map, and the
            // conditions for writing register 300 must name existing fields. An empty list passes
            // Assert.All without checking anything.
            Assert.All(swm.RegistersToSkipInBatchWrite, a => Assert.True(swm.Registers.ContainsKey(a), a.ToString()));
            Assert.All(swm.WriteRegisterConditions.GetConditions(300), c => Assert.True(swm.BitFields.ContainsKey(c.BitFieldName)));

            cm.AUDINT2.SetBoardAttached(true);
            var board = cm.ConnectedInterfaces.Single(x => x.Type == CommInterfaceType.AUDINT2);
            cm.SelectActiveInterface(board.Type, board.SerialNumber, Protocol.SoundWire);
            RegMap audint2 = cm.ActiveAUDINTRegMap;
            Assert.Equal(AddressWidth.SixteenBit, audint2.RegisterAddressWidth);
            Assert.All(audintFields, x => Assert.True(audint2.BitFields.ContainsKey(x), x));
        }
    }
}
