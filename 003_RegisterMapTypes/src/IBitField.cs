/*
 * A read-only view of a named bit field with its width, register addresses, access and reset
 * metadata and current value; enumerating it yields its BitField pieces.
 */
using System.Collections.Generic;

namespace RegisterMapTypes
{
    public interface IBitField : IEnumerable<BitField>
    {
        string Name { get; }
        string DisplayName { get; }
        int Width { get; }
        IEnumerable<int> RegisterAddresses { get; }
        AccessType AccessType { get; }
        WriteAccessRestriction WriteAccessRestriction { get; }
        string WriteAccessRestrictionBlockEnableBitFieldName { get; }
        long ResetValue { get; }
        bool ExportToDatasheet { get; }
        AudienceLevel AudienceLevel { get; }
        long Value { get; }


    }
}
