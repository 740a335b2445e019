/*
 * Builds one logical field from fragments kept sorted by FieldOffset, so fragments[0] is the least
 * significant slice and supplies the register name, address and offset the field reports. Reads
 * shift each fragment's value up to its FieldOffset and add them; writes shift the value down by
 * each FieldOffset and mask it to that fragment's width, so each fragment changes only its own
 * register bits. Access type, audience and the other settings come from the fragment passed to the
 * constructor, not from the lowest one.
 */
using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    /// <summary>
    /// A field spanning several registers, made of fragments. Its value is joined from and split
    /// across the fragments; register addresses are listed LSB fragment first.
    /// </summary>
    public class MultiRegisterBitField : BitField
    {
        public MultiRegisterBitField(BitFieldFragment first)
            : base(first.BaseName, StripRange(first.DisplayName), first.RegisterName, first.RegisterAddress, first.Offset, first.Width,
                  first.AccessType, first.ResetValue, first.AudienceLevel, first.ExportToDatasheet, first.WriteAccessRestriction,
                  first.WriteAccessRestrictionBlockEnableBitFieldName)
        {
            fragments.Add(first);
        }

        public void AddBitFieldFragment(BitFieldFragment fragment)
        {
            fragments.Add(fragment);
            // Sorting after every add keeps fragments[0] the lowest slice whatever order the
            // fragments arrive in.
            fragments.Sort((a, b) => a.FieldOffset.CompareTo(b.FieldOffset));
        }

        public override string RegisterName { get { return fragments[0].RegisterName; } }
        public override int RegisterAddress { get { return fragments[0].RegisterAddress; } }
        public override int Offset { get { return fragments[0].Offset; } }
        /// <summary>
        /// Example: fragments [7:0] and [15:8] give a width of 8 + 8 = 16.
        /// </summary>
        public override int Width { get { return fragments.Sum(x => x.Width); } }
        public override IEnumerable<int> RegisterAddresses { get { return fragments.Select(x => x.RegisterAddress).ToList(); } }
        /// <summary>
        /// Example: [7:0] with reset 0x34 and [15:8] with reset 0x12 give 0x34 + (0x12 &lt;&lt; 8)
        /// = 0x1234; adding works like OR only while the fragment ranges do not overlap.
        /// </summary>
        public override long ResetValue { get { return fragments.Sum(x => x.ResetValue << x.FieldOffset); } }

        public override long Value
        {
            get { return fragments.Sum(x => x.Value << x.FieldOffset); }
            set
            {
                // Example: writing 0x1234 puts (0x1234 >> 0) & 0xFF = 0x34 into [7:0] and (0x1234
                // >> 8) & 0xFF = 0x12 into [15:8].
                foreach (var fragment in fragments)
                {
                    fragment.Value = (value >> fragment.FieldOffset) & fragment.FieldMask;
                }
            }
        }

        public override IEnumerator<BitField> GetEnumerator()
        {
            return fragments.Cast<BitField>().ToList().GetEnumerator();
        }

        /// <summary>
        /// Drops the range suffix, so a display name like X[15:8] becomes X; a name without '[' is
        /// kept whole.
        /// </summary>
        private static string StripRange(string name)
        {
            int index = name.IndexOf('[');
            return index < 0 ? name : name.Substring(0, index);
        }

        private readonly List<BitFieldFragment> fragments = new List<BitFieldFragment>();
    }
}
