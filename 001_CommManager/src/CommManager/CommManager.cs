/*
 * Routes register traffic to one of three hardware drivers or to a virtual fallback. CommManager
 * builds every driver in its constructor and merges their board lists into ConnectedInterfaces.
 * After SelectActiveInterface it keeps the chosen driver and sends reads and writes through that
 * driver's IRegisterComms, looking up the address width for each register space in
 * RegMapAddressWidth. The activeDriver and ActiveInterface properties fall back to the virtual
 * driver when the chosen driver has no boards or no selected interface. Multi-register calls split
 * the addresses into runs of consecutive addresses, and board and AUDINT4 clock changes are passed
 * on as events.
 */
using AUDINT2;
using AUDINT2Comms;
using AUDINT3;
using AUDINT4;
using AUDINT4Comms;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommManager
{
    public class CommInterfaceInfo
    {
        public readonly CommInterfaceType Type;
        public readonly string SerialNumber;
        public CommInterfaceInfo(CommInterfaceType type, string serialNumber)
        {
            Type = type;
            SerialNumber = serialNumber;
        }
        public bool HasFPGA
        {
            get
            {
                // True only for the AUDINT2 and AUDINT4 types; Virtual and AUDINT3 give false.
                if (Type == CommInterfaceType.AUDINT2 || Type == CommInterfaceType.AUDINT4)
                {
                    return true;
                }
                else
                    return false;
            }
        }
    }
    public class CommManager
    {
        public delegate void MCLKChangedEventHander(double frequency);
        public event MCLKChangedEventHander ActiveMCLKChanged;
        public event EventHandler BoardsChanged;

        /// <summary>
        /// Fallback target; its permanent connected interface means the empty check in activeDriver
        /// never redirects away from it.
        /// </summary>
        private readonly ICommDriver VirtualDriver;
        private readonly ICommDriver AUDINT2Driver;
        private readonly ICommDriver AUDINT3Driver;
        private readonly ICommDriver AUDINT4Driver;
        // the activeDriver, a private field, maps to VirtualDriver when _activeDriver.ConnectedInterfaces has zero elements
        private ICommDriver _activeDriver;
        private ICommDriver activeDriver
        {
            get {
                // The check runs on every access, so if the selected driver's boards are
                // unplugged, calls go to VirtualDriver while _activeDriver stays unchanged, and
                // the same driver is used again once boards return.
                if (_activeDriver.ConnectedInterfaces.Count() == 0)
                {
                    return VirtualDriver;
                }
                else
                {
                    return _activeDriver;
                } 
            }
            set
            {
                _activeDriver = value;
            }
        }
        // ActiveInterface is a read only property that returns the active IRegisterComms object
        // note that the CommManager mostly handles register access indirectly, and so ActiveInterface is essentially private
        private IRegisterComms ActiveInterface
        {
            get {
                if (activeDriver.ActiveInterface == null)
                {
                    // Unlike the fallback in activeDriver, this assignment replaces _activeDriver,
                    // so it lasts until the next SelectActiveInterface.
                    activeDriver = VirtualDriver;
                }
                return activeDriver.ActiveInterface;
            }
        }
        private readonly List<ICommDriver> commDrivers;
        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces
        {
            get
            {
                // A new list is built on each read in AUDINT2, AUDINT3, AUDINT4 order; the virtual
                // interface is never included.
                List<CommInterfaceInfo> interfaces = new List<CommInterfaceInfo>();
                interfaces.AddRange(AUDINT2Driver.ConnectedInterfaces);
                interfaces.AddRange(AUDINT3Driver.ConnectedInterfaces);
                interfaces.AddRange(AUDINT4Driver.ConnectedInterfaces);
                return interfaces;
            }
        }
        public CommInterfaceType ActiveInterfaceType { get; private set; }
        public string ActiveInterfaceSerialNumber { get; private set; }
        public Protocol ActiveProtocol { get; private set; }

        private readonly RegMap _activeAUDINTRegMap;
        public RegMap ActiveAUDINTRegMap
        {
            get
            {
                string requiredResource = null;
                // VirtualCommDriver implements IHasFPGA, so the virtual fallback reaches the
                // switch, while AUDINT3Manager does not and gets null.
                if (activeDriver is IHasFPGA)
                {
                    switch (ActiveInterfaceType)
                    {
                        case CommInterfaceType.Virtual:
                            requiredResource = Properties.Resources.AUDINT4_7_19_22;
                            break;
                        case CommInterfaceType.AUDINT2:
                            requiredResource = Properties.Resources.AUDINT2_9_14_21;
                            break;
                        case CommInterfaceType.AUDINT4:
                            requiredResource = Properties.Resources.AUDINT4_7_19_22;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("{0} does not have an AUDINTRegMap.", ActiveInterfaceType));
                    }
                    // Unless the resource equals activeAUDINTRegMapFile, a new RegMap is built
                    // from the resource on every read rather than cached.
                    if (requiredResource == activeAUDINTRegMapFile)
                        return _activeAUDINTRegMap;
                    else
                    {
                        if (requiredResource == null)
                        {
                            throw new InvalidOperationException("ActiveFPGAImage does not have a linked regmap file.");
                        }
                        else
                        {
                            return new RegMap(requiredResource, true, null);
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Each of these properties casts its driver field to the concrete manager type to reach
        /// its connection object, whether or not that board is selected.
        /// </summary>
        public AUDINT2Comms.AI2COM AUDINT2
        {
            get
            {
                return ((AUDINT2.AUDINT2Manager)AUDINT2Driver).AI2;
            }
        }
        public AUDINT003Comms.AI3COM AUDINT3
        {
            get
            {
                return ((AUDINT3.AUDINT3Manager)AUDINT3Driver).AI3;
            }
        }
        public AUDINT4Comms.AI4COM AUDINT4
        {
            get
            {
                return ((AUDINT4.AUDINT4Manager)AUDINT4Driver).AI4;
            }
        }

        private RegMap _activeSWMasterRegMap = null;
        public RegMap ActiveSWMasterRegMap
        {
            get
            {
                if (activeDriver is IHasFPGA)
                {
                    // Built on the first read while an IHasFPGA driver is active, then cached for
                    // every later read, whichever such driver is active.
                    if (_activeSWMasterRegMap == null)
                    {
                        RegMapResources regMapResources = new RegMapResources();
                        // Enumerable.Range(256, 313) covers addresses 256 through 568; the same
                        // range is tied to DP1_EN_CH1_B0 here and to DP2_EN_CH1_B0 on the next
                        // line.
                        regMapResources.WriteRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition("DP1_EN_CH1_B0", 0, 1) }, Enumerable.Range(256, 313).ToList());
                        regMapResources.WriteRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition("DP2_EN_CH1_B0", 0, 1) }, Enumerable.Range(256, 313).ToList());
                        // Skips 800 to 805 and 807 to 813 in batch writes, while 806 is still
                        // written.
                        regMapResources.RegistersToSkipInBatchWrite.AddRange(Enumerable.Range(800,6).Union(Enumerable.Range(807,7)));
                        regMapResources.RegistersToSkipInBatchWrite.Add(261); // ADDR_LB
                        regMapResources.RegistersToSkipInBatchWrite.Add(517); // ADDR_VALID_HB
                        _activeSWMasterRegMap = new RegMap(Properties.Resources.SW_Master_11_29_22, true, regMapResources);
                    }
                    return _activeSWMasterRegMap;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Address width for each register space, passed to every IRegisterComms call; all three
        /// spaces start at 16-bit and only AUDINT4 selection switches AUDINT to 8-bit.
        /// </summary>
        public Dictionary<RegisterSpace, AddressWidth> RegMapAddressWidth = new Dictionary<RegisterSpace, AddressWidth>();

        private readonly string activeAUDINTRegMapFile = null;

        public CommManager()
        {
            commDrivers = new List<ICommDriver>();
            VirtualDriver = new VirtualCommDriver();
            AUDINT2Driver = new AUDINT2Manager();
            AUDINT3Driver = new AUDINT3Manager();
            AUDINT4Driver = new AUDINT4Manager();
            // Only the hardware drivers go into commDrivers, so BoardsChanged is subscribed on
            // them and not on VirtualDriver.
            commDrivers.Add(AUDINT2Driver);
            commDrivers.Add(AUDINT3Driver);
            commDrivers.Add(AUDINT4Driver);
            ((AUDINT4Manager)AUDINT4Driver).MCLKChanged += AI_MCLKChanged;
            // Starting on the virtual driver lets register calls succeed before any board is
            // selected.
            activeDriver = VirtualDriver;
            RegMapAddressWidth = new Dictionary<RegisterSpace, AddressWidth>();
            RegMapAddressWidth.Add(RegisterSpace.DUT, AddressWidth.SixteenBit);
            RegMapAddressWidth.Add(RegisterSpace.AUDINT, AddressWidth.SixteenBit);
            RegMapAddressWidth.Add(RegisterSpace.SWMaster, AddressWidth.SixteenBit);
            foreach (ICommDriver commDriver in commDrivers)
            {
                commDriver.BoardsChanged += CommDrivers_BoardsChanged;
            }
        }
        private void AI_MCLKChanged(object sender, double frequency)
        {
            // Compares against the driver that activeDriver returns at this moment, so a change
            // from an unselected driver, or from one with no boards left, is dropped.
            if (sender == activeDriver)
            {
                ActiveMCLKChanged?.Invoke(frequency);
            }
        }

        private void CommDrivers_BoardsChanged(object sender, EventArgs e)
        {
            // Checks the stored _activeDriver, not the fallback; VirtualDriver's interface is
            // never null, so the reset happens only when a hardware driver reports no selected
            // interface, as AUDINT3Manager does after its last board goes.
            if (_activeDriver.ActiveInterface == null)
            {
                ActiveInterfaceType = CommInterfaceType.Virtual;
                ActiveInterfaceSerialNumber = null;
            }
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool SelectActiveInterface(CommInterfaceType commInterface, string serialNumber, Protocol protocol)
        {
            // Type, serial and protocol are recorded before the driver is called; the driver's
            // result is not passed on, and the method returns true.
            ActiveInterfaceType = commInterface;
            ActiveInterfaceSerialNumber = serialNumber;
            ActiveProtocol = protocol;
            switch (ActiveInterfaceType)
            {
                case CommInterfaceType.AUDINT2:
                    AUDINT2Driver.SelectActiveInterface(serialNumber, protocol);
                    RegMapAddressWidth[RegisterSpace.AUDINT] = AddressWidth.SixteenBit;
                    RegMapAddressWidth[RegisterSpace.SWMaster] = AddressWidth.SixteenBit;
                    activeDriver = AUDINT2Driver;
                    break;
                // AUDINT3 leaves RegMapAddressWidth as the previous selection set it, and the
                // default branch keeps the current activeDriver.
                case CommInterfaceType.AUDINT3:
                    AUDINT3Driver.SelectActiveInterface(serialNumber, protocol);
                    activeDriver = AUDINT3Driver;
                    break;
                case CommInterfaceType.AUDINT4:
                    AUDINT4Driver.SelectActiveInterface(serialNumber, protocol);
                    RegMapAddressWidth[RegisterSpace.AUDINT] = AddressWidth.EightBit;
                    RegMapAddressWidth[RegisterSpace.SWMaster] = AddressWidth.SixteenBit;
                    activeDriver = AUDINT4Driver;
                    break;
                default:
                    break;
            }
            return true;
        }
        public string GetFirmwareBanner()
        {
            return activeDriver.GetFirmwareBanner();
        }

        public bool DevicePresent(RegisterSpace registerSpace, Byte slaveAddress = 0xFF)
        {
            // With the virtual fallback in effect, no device is reported and VirtualComm is not
            // called.
            if (activeDriver == VirtualDriver)
            {
                return false;
            }
            else
            {
                return ActiveInterface.DevicePresent(registerSpace, slaveAddress);
            }
        }
        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte value, byte slaveAddress = 0xFF)
        {
            // RegMapAddressWidth[registerSpace] throws KeyNotFoundException for any space without
            // an entry; the constructor adds DUT, AUDINT and SWMaster.
            return ActiveInterface.WriteRegister(registerSpace, regAddress, value, RegMapAddressWidth[registerSpace], slaveAddress);
        }
        public bool WriteRegisters(RegisterSpace registerSpace, List<(int regAddress, byte value)> data, byte slaveAddress = 0xFF)
        {
            #region package into small batches
            // Values are used in address order, so each batch takes the next num_addresses values;
            // addresses 10, 11, 12, 20 give batches [10,11,12] and [20], written as three bytes
            // from 10 and then one byte at 20.
            List<List<int>> addresses_list = convertLongList_to_ListofShortLists200(data.Select(x => x.regAddress).ToList());
            // flatten list of tuples -> list of values
            List<byte> dataList = data.Select(x => x.value).ToList();

            bool retval = true;
            int idxprog = 0;
            foreach (var addresses in addresses_list)
            {
                int num_addresses = addresses.Count();
                // &= runs the call every time, so later batches are still written after a failure,
                // and the result is true only if all succeed; empty data returns true.
                retval &= ActiveInterface.WriteRegisterSequence(registerSpace, addresses.First(), dataList.GetRange(idxprog, num_addresses),
                    RegMapAddressWidth[registerSpace], slaveAddress);
                idxprog += num_addresses;
            }
            return retval;
            #endregion
        }
        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte value, byte slaveAddress = 0xFF)
        {
            return ActiveInterface.ReadRegister(registerSpace, regAddress, out value, RegMapAddressWidth[registerSpace], slaveAddress);
        }
        public bool ReadRegisters(RegisterSpace registerSpace, List<int> addresses, out List<(int regAddress, byte value)> data, byte slaveAddress = 0xFF)
        {
            #region process address list into individual batches
            data = new List<(int regAddress, byte value)>();
            bool retval = true;

            List<List<int>> addresses_list = convertLongList_to_ListofShortLists200(addresses);
            List<byte> dataBytes;
            foreach (var addresses_sublist in addresses_list)
            {
                // Casting the count to byte is safe because a batch holds at most 201 addresses.
                retval &= ActiveInterface.ReadRegisterSequence(registerSpace, addresses_sublist.First(), (byte)addresses_sublist.Count, 
                    out dataBytes, RegMapAddressWidth[registerSpace], slaveAddress);
                // Zip pairs each address with its byte and stops at the shorter sequence, so
                // addresses without a returned byte are dropped.
                data.AddRange(addresses_sublist.Zip(dataBytes, (x, y) => (x, y)).ToList());   //merge
            }
            return retval;
            #endregion
        }
        /// <summary>
        /// Starts a new batch when an address is not the previous one plus one, or when the current
        /// batch already holds more than 200 entries. A batch therefore holds at most 201 entries.
        /// The input order is kept; addresses are not sorted. No addresses give no batch.
        /// </summary>
        private List<List<int>> convertLongList_to_ListofShortLists200(List<int> addresses)
        {
            List<List<int>> addresses_list = new List<List<int>>();
            // True only before the first address, so the first address always opens a batch.
            bool issue_with_last_reg_flag = true;
            for (int i = 0; i < addresses.Count; i++)
            {
                if (issue_with_last_reg_flag)
                {
                    addresses_list.Add(new List<int>());
                    addresses_list.Last().Add(addresses[i]);
                    issue_with_last_reg_flag = false;
                }
                else
                {
                    int current_length = addresses_list.Last().Count;
                    // This branch runs only for i of 1 or more, so addresses[i - 1] is in range; a
                    // descending or repeated address, such as 5 after 5, also starts a batch.
                    if (addresses_list.Last().Count > 200 | addresses[i] != addresses[i - 1] + 1)
                    {
                        addresses_list.Add(new List<int>());
                        addresses_list.Last().Add(addresses[i]);
                    }
                    else
                    {
                        addresses_list.Last().Add(addresses[i]);
                    }

                }

            }
            return addresses_list;
        }
    }
}
