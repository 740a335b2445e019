using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    /// <summary>
    /// One 8-bit register holding the byte its bit fields read and write. It starts at its reset
    /// value, so demo mode shows the POR values.
    /// </summary>
    public class Register : IRegister
    {
        public Register(string name, int address)
        {
            Name = name;
            Address = address;
        }

        public IEnumerable<BitField> BitFields { get { return bitFields; } }
        public string Name { get; }
        public int Address { get; }
        public byte Value { get; set; }
        public byte ResetValue { get; private set; }

        /// <summary>
        /// Mixed when the fields differ, ReadWrite when there are none.
        /// </summary>
        public AccessType AccessType
        {
            get
            {
                var types = bitFields.Select(x => x.AccessType).Distinct().ToList();
                if (types.Count == 0)
                {
                    return AccessType.ReadWrite;
                }
                return types.Count == 1 ? types[0] : AccessType.Mixed;
            }
        }

        public bool ExportToDatasheet { get { return bitFields.Any(x => x.ExportToDatasheet); } }

        /// <summary>
        /// The bits covered by fields.
        /// </summary>
        public byte Mask
        {
            get { return (byte)bitFields.Aggregate(0L, (mask, bf) => mask | (bf.FieldMask << bf.Offset)); }
        }

        /// <summary>
        /// Indexed by bit number: the name of the field covering that bit, or "".
        /// </summary>
        public string[] BitNames
        {
            get
            {
                string[] names = Enumerable.Repeat("", 8).ToArray();
                foreach (var bf in bitFields)
                {
                    for (int bit = bf.Offset; bit < bf.Offset + bf.Width && bit < 8; bit++)
                    {
                        names[bit] = bf.Name;
                    }
                }
                return names;
            }
        }

        /// <summary>
        /// Links the field to this register and ORs its reset bits into the reset and current value.
        /// </summary>
        internal void AddBitField(BitField bitField)
        {
            bitFields.Add(bitField);
            bitField.register = this;
            byte resetBits = (byte)((bitField.ResetValue & bitField.FieldMask) << bitField.Offset);
            ResetValue |= resetBits;
            Value |= resetBits;
        }

        /// <summary>
        /// Removes the pieces whose Name or BaseName equals the name.
        /// </summary>
        internal void RemoveBitField(string name)
        {
            bitFields.RemoveAll(x => x.Name == name || (x as BitFieldFragment)?.BaseName == name);
        }

        private readonly List<BitField> bitFields = new List<BitField>();
    }
}
