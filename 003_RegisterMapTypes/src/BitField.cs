using System.Collections;
using System.Collections.Generic;

namespace RegisterMapTypes
{
    /// <summary>
    /// One bit field inside one register. Its value lives in the owning register's byte, so
    /// setting it changes only its own bits.
    /// </summary>
    public class BitField : IBitField
    {
        public BitField(string name, string displayName, string registerName, int registerAddress, int offset, int width,
            AccessType accessType, long resetValue, AudienceLevel audienceLevel = AudienceLevel.Normal, bool exportToDatasheet = true,
            WriteAccessRestriction writeAccessRestriction = WriteAccessRestriction.Unknown, string blockEnableBitFieldName = "")
        {
            Name = name;
            DisplayName = displayName;
            RegisterName = registerName;
            registerAddress_ = registerAddress;
            offset_ = offset;
            width_ = width;
            AccessType = accessType;
            resetValue_ = resetValue;
            detachedValue = resetValue;
            AudienceLevel = audienceLevel;
            ExportToDatasheet = exportToDatasheet;
            WriteAccessRestriction = writeAccessRestriction;
            WriteAccessRestrictionBlockEnableBitFieldName = blockEnableBitFieldName;
        }

        public string Name { get; protected set; }
        public string DisplayName { get; protected set; }
        public virtual string RegisterName { get; }
        public virtual int RegisterAddress { get { return registerAddress_; } }
        /// <summary>
        /// Bit position of the field's LSB in its register.
        /// </summary>
        public virtual int Offset { get { return offset_; } }
        public virtual int Width { get { return width_; } }
        public virtual IEnumerable<int> RegisterAddresses { get { return new List<int> { RegisterAddress }; } }
        public AccessType AccessType { get; }
        public WriteAccessRestriction WriteAccessRestriction { get; }
        public string WriteAccessRestrictionBlockEnableBitFieldName { get; }
        public virtual long ResetValue { get { return resetValue_; } }
        public bool ExportToDatasheet { get; }
        public AudienceLevel AudienceLevel { get; }

        /// <summary>
        /// Read from and written to the owning register; before the field is attached to a
        /// register it holds its reset value.
        /// </summary>
        public virtual long Value
        {
            get
            {
                if (register == null)
                {
                    return detachedValue;
                }
                return (register.Value >> offset_) & FieldMask;
            }
            set
            {
                if (register == null)
                {
                    detachedValue = value & FieldMask;
                    return;
                }
                register.Value = (byte)((register.Value & ~(FieldMask << offset_)) | ((value & FieldMask) << offset_));
            }
        }

        /// <summary>
        /// A plain field is its own single piece.
        /// </summary>
        public virtual IEnumerator<BitField> GetEnumerator()
        {
            yield return this;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal long FieldMask { get { return (1L << width_) - 1; } }
        internal Register register;

        private readonly int registerAddress_;
        private readonly int offset_;
        private readonly int width_;
        private readonly long resetValue_;
        private long detachedValue;
    }
}
