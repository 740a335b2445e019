/*
 * One register at an address, with its bit fields, name, access type, reset and current byte
 * values, mask and bit names.
 */
using System.Collections.Generic;


namespace RegisterMapTypes
{
    public interface IRegister
    {
        IEnumerable<BitField> BitFields { get; }
        string Name { get; }
        int Address { get; }
        byte ResetValue { get; }
        bool ExportToDatasheet { get; }
        byte Value { get; }

        AccessType AccessType { get; }
        byte Mask { get; }
        string[] BitNames { get; }
    }
}
