// Stand-in for the vendor driver AUDINT003Comms.AI3COM (AUDINT3 board, DUT on I2C) and its
// AUDINT003Comms.SupplyLimits.
using System;
using System.Linq;

namespace AUDINT003Comms
{
    public class SupplyLimits
    {
    }

    public class AI3COM : AUDINTStubs.StubBoard
    {
        private double i2cBaud = 400000;

        public AI3COM() : base("AUDINT3", "I2C", 0x0105) { }

        public bool DUTI2CDevicePresent(byte slaveAddr) => Present(Dut("I2C", slaveAddr));
        public bool DutI2CWriteSingleRegister_16bit(byte slaveAddr, UInt16 reg, byte data) => Write(Dut("I2C", slaveAddr), reg, new[] { data });
        public bool DutI2CWriteSingleRegister_8bit(byte slaveAddr, byte reg, byte data) => Write(Dut("I2C", slaveAddr), reg, new[] { data });
        public bool DutI2CWriteMultipleRegisters_16bit(byte slaveAddr, UInt16 reg, byte count, byte[] data) => Write(Dut("I2C", slaveAddr), reg, data.Take(count));
        public bool DutI2CWriteMultipleRegisters_8bit(byte slaveAddr, byte reg, byte count, byte[] data) => Write(Dut("I2C", slaveAddr), reg, data.Take(count));
        public bool DutI2CReadMultipleRegisters_16bit(byte slaveAddr, UInt16 reg, byte count, ref byte[] data) => Read(Dut("I2C", slaveAddr), reg, count, data);
        public bool DutI2CReadMultipleRegisters_8bit(byte slaveAddr, byte reg, byte count, ref byte[] data) => Read(Dut("I2C", slaveAddr), reg, count, data);
        public bool DutI2CReadSingleRegister_16bit(byte slaveAddr, UInt16 reg, ref byte data) => ReadOne(slaveAddr, reg, ref data);
        public bool DutI2CReadSingleRegister_8bit(byte slaveAddr, byte reg, ref byte data) => ReadOne(slaveAddr, reg, ref data);

        public bool DutI2CSetBaudRate(double desiredBaud, ref double actualBaud)
        {
            if (!Connected)
                return false;
            i2cBaud = desiredBaud;
            actualBaud = i2cBaud;
            return true;
        }

        private bool ReadOne(byte slaveAddr, int reg, ref byte data)
        {
            byte[] buffer = new byte[1];
            bool retval = Read(Dut("I2C", slaveAddr), reg, 1, buffer);
            data = buffer[0];
            return retval;
        }
    }
}
