using RegisterMapTypes;
using System;
using System.Collections.Generic;

namespace CommManager
{
    /// <summary>
    /// Register spaces reached through a board: the chip itself, the board's FPGA registers and
    /// the board's SoundWire master. VirtualComm keeps one store per member, so no two members may
    /// share a value.
    /// </summary>
    public enum RegisterSpace
    {
        DUT,
        AUDINT,
        SWMaster
    }

    /// <summary>
    /// Bus used to reach the DUT. I2C is first, so an unset protocol is I2C.
    /// </summary>
    public enum Protocol
    {
        I2C,
        SPI,
        SoundWire
    }

    /// <summary>
    /// Board families. Virtual is first, so an unset type is the virtual board; callers that pick
    /// a board keep the highest value above None.
    /// </summary>
    public enum CommInterfaceType
    {
        Virtual,
        None,
        USBI2C,
        AUDINT2,
        AUDINT3,
        AUDINT4
    }

    public delegate void MCLKChangedEventHandler(object sender, double frequency);

    /// <summary>
    /// One driver family. ActiveInterface is null until a board is selected and again once the
    /// last board is gone.
    /// </summary>
    public interface ICommDriver
    {
        event EventHandler BoardsChanged;
        IEnumerable<CommInterfaceInfo> ConnectedInterfaces { get; }
        IRegisterComms ActiveInterface { get; }
        bool SelectActiveInterface(string serialNumber, Protocol protocol);
        string GetFirmwareBanner();
    }

    /// <summary>
    /// Register access on the selected board. slaveAddress is the DUT's I2C address or SoundWire
    /// device number; 0xFF is passed through unchanged.
    /// </summary>
    public interface IRegisterComms
    {
        bool DevicePresent(RegisterSpace registerSpace, byte slaveAddress = 0xFF);
        bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 0xFF);
        bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF);
        bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 0xFF);
        bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF);
    }

    /// <summary>
    /// Marks a driver whose boards carry an FPGA, and with it the AUDINT and SoundWire master maps.
    /// </summary>
    public interface IHasFPGA
    {
        ushort ActiveFPGAImage { get; }
    }
}
