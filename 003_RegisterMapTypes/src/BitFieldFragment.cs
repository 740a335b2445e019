namespace RegisterMapTypes
{
    /// <summary>
    /// One register's slice of a field that spans several registers. Its Name carries the bit
    /// range (e.g. "Offset_Bank0[15:8]"); BaseName is the whole field's name.
    /// </summary>
    public class BitFieldFragment : BitField
    {
        public BitFieldFragment(string name, string displayName, string baseName, int fieldOffset, string registerName, int registerAddress,
            int offset, int width, AccessType accessType, long resetValue, AudienceLevel audienceLevel = AudienceLevel.Normal,
            bool exportToDatasheet = true, WriteAccessRestriction writeAccessRestriction = WriteAccessRestriction.Unknown, string blockEnableBitFieldName = "")
            : base(name, displayName, registerName, registerAddress, offset, width, accessType, resetValue, audienceLevel, exportToDatasheet, writeAccessRestriction, blockEnableBitFieldName)
        {
            BaseName = baseName;
            FieldOffset = fieldOffset;
        }

        public string BaseName { get; }
        /// <summary>
        /// Which bit of the whole field's value this slice's LSB holds.
        /// </summary>
        public int FieldOffset { get; }
    }
}
