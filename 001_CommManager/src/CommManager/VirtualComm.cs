/*
 * Simulates register access in memory, with one address-to-byte dictionary per register space, so
 * values written without hardware can be read back. The sequence methods walk consecutive
 * addresses through the single-register methods. Address width and slave address are ignored, so
 * all slave addresses share one store per space.
 */
using RegisterMapTypes;
using System;
using System.Collections.Generic;

namespace CommManager
{
    class VirtualComm : IRegisterComms
    {
        /// <summary>
        /// Gets an entry for every RegisterSpace value in the constructor, so indexing by space
        /// never misses.
        /// </summary>
        private Dictionary<RegisterSpace, Dictionary<int, Byte>> backingStore;

        public VirtualComm()
        {
            backingStore = new Dictionary<RegisterSpace, Dictionary<int, Byte>>();
            foreach (RegisterSpace registerSpace in Enum.GetValues(typeof(RegisterSpace)))
            {
                backingStore.Add(registerSpace, new Dictionary<int, Byte>());
            }
        }

        public bool DevicePresent(RegisterSpace registerSpace, Byte slaveAddress = 0xFF)
        {
            return false;
        }
        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, Byte data, AddressWidth addressLength, Byte slaveAddress = 0xFF)
        {
            // Inserts a new address or overwrites an existing one; every write returns true.
            if (backingStore[registerSpace].ContainsKey(regAddress))
            {
                backingStore[registerSpace][regAddress] = data;
            }
            else
            {
                backingStore[registerSpace].Add(regAddress, data);
            }
            return true;
        }
        public bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<Byte> data, AddressWidth addressLength, Byte slaveAddress = 0xFF)
        {   
            foreach(Byte dataByte in data)
            {
                WriteRegister(registerSpace, regAddress, dataByte, addressLength, slaveAddress);
                regAddress++;
            }
            return true;
        }
        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out Byte data, AddressWidth addressLength, Byte slaveAddress = 0xFF)
        {
            // Addresses that were never written read as 0x00.
            if (backingStore[registerSpace].ContainsKey(regAddress))
            {
                data = backingStore[registerSpace][regAddress];
            }
            else
            {
                data = 0x00;
            }
            return true;
        }
        public bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, Byte count, out List<Byte> data, AddressWidth addressLength, Byte slaveAddress = 0xFF)
        {
            data = new List<byte>();
            // Reads count registers upward from regAddress, so count 3 at 0x10 reads 0x10, 0x11
            // and 0x12, and count 0 gives an empty list.
            for (int i=0; i<count; i++)
            {
                ReadRegister(registerSpace, regAddress, out Byte value, addressLength, slaveAddress);
                data.Add(value);
                regAddress++;
            }
            return true;
        }
    }

}
