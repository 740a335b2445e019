/*
 * Serves as CommManager's fallback driver: it always lists one Virtual interface with serial "0",
 * always returns the same VirtualComm as its active interface, and reports zero for firmware and
 * FPGA image.
 */
using RegisterMapTypes;
using System;
using System.Collections.Generic;

namespace CommManager
{
    class VirtualCommDriver : ICommDriver, IHasFPGA
    {
        public event EventHandler BoardsChanged;

        private readonly VirtualComm comm;

        private Protocol _protocol = Protocol.I2C;
        private readonly List<CommInterfaceInfo> _connectedInterfaces;

        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces
        {
            get => _connectedInterfaces;
        }
        public IRegisterComms ActiveInterface
        {
            get => comm;
        }
        public Protocol ActiveProtocol
        {
            get => _protocol;
        }
        public ushort ActiveFirmware
        {
            get => 0;
        }
        public ushort ActiveFPGAImage
        {
            get => 0;
        }

        public VirtualCommDriver()
        {
            comm = new VirtualComm();
            _connectedInterfaces = new List<CommInterfaceInfo>();
            // This entry keeps ConnectedInterfaces non-empty, which the fallback check in
            // CommManager's activeDriver relies on.
            _connectedInterfaces.Add(new CommInterfaceInfo(CommInterfaceType.Virtual, "0"));
        }
        public string GetFirmwareBanner()
        {
            return "";
        }

        /// <summary>
        /// Arguments are ignored, and the protocol stays I2C.
        /// </summary>
        public bool SelectActiveInterface(string serialNumber, Protocol protocol)
        {
            return true;
        }
    }

}
