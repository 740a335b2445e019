/*
 * These tests build RegMap objects from an embedded register-map XML string and check them through
 * its public members. The checks cover parsing of registers and bit fields, register and field
 * reads and writes (including one field split across two registers), resource lists that exclude,
 * rename and restrict fields, lookups in a condition collection, and replacing the XML while
 * keeping test-register addresses. Each test builds its own map, so no state is shared between
 * tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using RegisterMapTypes;
using Xunit;

namespace RegisterMapTypes.Tests
{
    public class RegMapTests
    {
        /// <summary>
        /// Five registers sit in a block at base 0x2000. CTRL (reset 0x51) holds EN at bit 0, GAIN
        /// at bits 4-6 and RESERVED at bit 7. OFS is split into OFS_LO bits 0-7 and OFS_HI bits
        /// 2-5. TST at offset 0x10 holds TST_A and TST_B. SPARE at offset 0x11 has no fields.
        /// </summary>
        internal const string Map = @"<?xml version=""1.0"" encoding=""utf-8""?>
<spirit:component xmlns:spirit=""http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009"" xmlns:evk=""urn:evkit:regmap"">
 <spirit:memoryMaps><spirit:memoryMap><spirit:name>T</spirit:name>
  <spirit:addressBlock><spirit:name>AddressBlock</spirit:name><spirit:baseAddress>0x2000</spirit:baseAddress>
   <spirit:register><spirit:name>CTRL</spirit:name><spirit:addressOffset>0x0</spirit:addressOffset><spirit:size>8</spirit:size>
    <spirit:reset><spirit:value>0x51</spirit:value></spirit:reset>
    <spirit:field><spirit:name>EN</spirit:name><spirit:displayName>ENABLE</spirit:displayName><spirit:bitOffset>0</spirit:bitOffset><spirit:bitWidth>1</spirit:bitWidth><spirit:access>read-write</spirit:access></spirit:field>
    <spirit:field><spirit:name>GAIN</spirit:name><spirit:bitOffset>4</spirit:bitOffset><spirit:bitWidth>3</spirit:bitWidth><spirit:access>read-only</spirit:access>
     <spirit:vendorExtensions><evk:audienceLevel>FACTORY_TEST</evk:audienceLevel><evk:writeAccessRestriction blockEnableBitField=""EN"">Static</evk:writeAccessRestriction></spirit:vendorExtensions></spirit:field>
    <spirit:field><spirit:name>RESERVED</spirit:name><spirit:bitOffset>7</spirit:bitOffset><spirit:bitWidth>1</spirit:bitWidth></spirit:field>
   </spirit:register>
   <spirit:register><spirit:name>OFS_LO</spirit:name><spirit:addressOffset>0x1</spirit:addressOffset><spirit:reset><spirit:value>2</spirit:value></spirit:reset>
    <spirit:field><spirit:name>OFS[7:0]</spirit:name><spirit:bitOffset>0</spirit:bitOffset><spirit:bitWidth>8</spirit:bitWidth><spirit:access>read-write</spirit:access></spirit:field></spirit:register>
   <spirit:register><spirit:name>OFS_HI</spirit:name><spirit:addressOffset>0x2</spirit:addressOffset><spirit:reset><spirit:value>0x1</spirit:value></spirit:reset>
    <spirit:field><spirit:name>OFS[11:8]</spirit:name><spirit:bitOffset>2</spirit:bitOffset><spirit:bitWidth>4</spirit:bitWidth><spirit:access>read-write</spirit:access></spirit:field></spirit:register>
   <spirit:register><spirit:name>TST</spirit:name><spirit:addressOffset>0x10</spirit:addressOffset><spirit:reset><spirit:value>0</spirit:value></spirit:reset>
    <spirit:field><spirit:name>TST_A</spirit:name><spirit:bitOffset>0</spirit:bitOffset><spirit:bitWidth>2</spirit:bitWidth><spirit:access>read-write</spirit:access></spirit:field>
    <spirit:field><spirit:name>TST_B</spirit:name><spirit:bitOffset>2</spirit:bitOffset><spirit:bitWidth>2</spirit:bitWidth><spirit:access>write-only</spirit:access></spirit:field></spirit:register>
   <spirit:register><spirit:name>SPARE</spirit:name><spirit:addressOffset>0x11</spirit:addressOffset><spirit:reset><spirit:value>0</spirit:value></spirit:reset></spirit:register>
  </spirit:addressBlock></spirit:memoryMap></spirit:memoryMaps></spirit:component>";

        /// <summary>
        /// A ResourceSet whose table is filled directly, so tests can supply resource lists without
        /// a resource file.
        /// </summary>
        private class Set : ResourceSet
        {
            /// <summary>
            /// Arguments are read as key, value pairs, so their count must be even.
            /// </summary>
            public Set(params string[] keyValues)
            {
                // Table is the protected Hashtable that ResourceSet lookups read from.
                Table = new Hashtable();
                for (int i = 0; i < keyValues.Length; i += 2)
                    Table[keyValues[i]] = keyValues[i + 1];
            }
        }

        [Fact]
        public void ParsesRegistersFieldsAndKeys()
        {
            var map = new RegMap(Map, false);
            Assert.Equal(AddressWidth.SixteenBit, map.RegisterAddressWidth);
            Assert.Equal(new[] { 0x2000, 0x2001, 0x2002, 0x2010, 0x2011 }, map.AllRegisterAddresses.OrderBy(x => x));
            // RESERVED gets no key, and the two OFS fragments are merged under the single key OFS.
            Assert.Equal(new[] { "EN", "GAIN", "OFS", "TST_A", "TST_B" }, map.BitFields.Keys.OrderBy(x => x));
            Assert.True(new RegMap(Map, true).BitFields.ContainsKey("ENABLE"));

            IRegister ctrl = map.Registers[0x2000];
            Assert.Equal(0x51, ctrl.Value);
            // The mask is EN bit 0 (0x01) plus GAIN bits 4-6 (0x70), which gives 0x71; RESERVED
            // bit 7 is left out.
            Assert.Equal(0x71, ctrl.Mask);
            // Mixed because EN is read-write while GAIN is read-only.
            Assert.Equal(AccessType.Mixed, ctrl.AccessType);
            // Bit names are listed from bit 0 upward, with an empty string for bits that have no
            // named field, including RESERVED.
            Assert.Equal(new[] { "EN", "", "", "", "GAIN", "GAIN", "GAIN", "" }, ctrl.BitNames);
            var gain = (BitField)map.BitFields["GAIN"];
            // The GAIN reset comes from the register reset: 0x51 shifted right by 4 is 5, and
            // masked to 3 bits it stays 5.
            Assert.Equal(5, gain.ResetValue);
            Assert.Equal(AudienceLevel.FACTORY_TEST, gain.AudienceLevel);
            Assert.Equal(WriteAccessRestriction.Static, gain.WriteAccessRestriction);
            Assert.Equal("EN", gain.WriteAccessRestrictionBlockEnableBitFieldName);
            Assert.Equal(AccessType.Read, gain.AccessType);
            // SPARE is still a register even though it declares no fields.
            Assert.Empty(map.Registers[0x2011].BitFields);
            Assert.Equal(AddressWidth.EightBit, new RegMap(Map.Replace("0x2000", "0x0"), false).RegisterAddressWidth);
        }

        [Fact]
        public void SetsAndGetsRegistersAndFieldsIncludingMultiRegister()
        {
            var map = new RegMap(Map, false);
            IBitField ofs = map.BitFields["OFS"];
            // Width adds the fragments: 8 bits in OFS_LO plus 4 in OFS_HI.
            Assert.Equal(12, ofs.Width);
            Assert.Equal(new[] { 0x2001, 0x2002 }, ofs.RegisterAddresses);
            Assert.Equal(2, ofs.ResetValue);       // the high register's reset bit 0 lies outside its fragment
            Assert.Equal(2, ofs.Value);

            // Writing 0xA5C puts the low byte 0x5C into OFS_LO and the high nibble 0xA at bit
            // offset 2 of OFS_HI, which gives 0x28.
            map.SetBitField("OFS", 0xA5C);
            Assert.Equal(0x5C, map.Registers[0x2001].Value);
            Assert.Equal(0xA << 2, map.Registers[0x2002].Value);
            map.GetBitField("OFS", out long value);
            Assert.Equal(0xA5C, value);
            // Fragments keep the merged field name without the bit-range suffix.
            Assert.Equal("OFS", ((BitFieldFragment)map.Registers[0x2002].BitFields.Single()).BaseName);

            // 0x3E sets bits 1-5, so GAIN (bits 4-6) reads 0b011 = 3 and EN is 0; setting EN then
            // gives 0x3F. Writes succeed here even though GAIN is read-only.
            map.SetRegister(0x2000, 0x3E);
            map.GetBitField("GAIN", out value);
            Assert.Equal(3, value);
            map.SetBitField("EN", 1);
            map.GetRegister(0x2000, out byte reg);
            Assert.Equal(0x3F, reg);
            map.SetBitField("GAIN", 9);            // wider than the field: only its bits change
            // 9 masked to 3 bits is 1, so bits 4-6 of 0x3F are replaced by 001, giving 0x1F.
            Assert.Equal(0x1F, map.Registers[0x2000].Value);

            map.SetRegister(0x3000, 1);            // unknown address and name are ignored
            map.SetBitField("NOPE", 1);
            // Unknown targets are ignored by the setters, but the getters throw.
            Assert.Throws<ArgumentException>(() => map.GetRegister(0x3000, out reg));
            Assert.Throws<ArgumentException>(() => map.GetBitField("NOPE", out value));
        }

        [Fact]
        public void AppliesResourceLists()
        {
            // The String0 entries do not show up in any result below. Exclusions use their values
            // as name patterns, with * as a wildcard. Renames and IRQ lists map field name to
            // text. Restrictions map a field to a comma-separated list of integers.
            var resources = new RegMapResources
            {
                rsExclusions = new Set("String0", "", "a", "TST_*"),
                rsRename = new Set("String0", "x", "EN", "Enable"),
                rsRestrictions = new Set("GAIN", "1,4"),
                rsIRQBFs = new Set("String0", "skip", "EN", "Enable interrupt")
            };
            var map = new RegMap(Map, false, resources);
            Assert.Equal(new[] { "TST_A", "TST_B" }, map.ExcludedBitFields.OrderBy(x => x));
            // SPARE is excluded together with TST, even though SPARE has no fields matching the
            // pattern.
            Assert.Equal(new[] { 0x2010, 0x2011 }, map.ExcludedRegisters.OrderBy(x => x));
            Assert.Equal("Enable", Assert.Single(map.RenamedBitFields).Value);
            Assert.Equal(new List<int> { 1, 4 }, map.RestrictedBitFields["GAIN"]);
            Assert.Equal("Enable interrupt", Assert.Single(map.IRQBitFields).Value);
            // The map keeps the same set instance the resources expose.
            Assert.Same(resources.RegistersToSkipInBatchWrite, map.RegistersToSkipInBatchWrite);
            // A trailing comma leaves an empty item, so parsing the restriction list fails.
            Assert.Throws<FormatException>(() => new RegMap(Map, false, new RegMapResources { rsRestrictions = new Set("GAIN", "1,") }));
        }

        [Fact]
        public void ConditionLookupsReturnStoredInstancesInNewLists()
        {
            var collection = new CommAccessConditionsCollection();
            var en = new CommAccessCondition("EN", 0, 1);
            var other = new CommAccessCondition("GAIN", 1, 0);
            var keys = new List<int> { 1, 2 };
            // Key 2 is in both entries, and en is stored in both.
            collection.Add(new List<CommAccessCondition> { en }, keys);
            collection.Add(new List<CommAccessCondition> { en, other }, new[] { 2, 3 });
            keys.Add(9);                           // the collection keeps its own copy

            Assert.Same(en, Assert.Single(collection.GetConditions(1)));
            Assert.Empty(collection.GetConditions(9));
            // Matches from several entries are merged without repeating an instance, so en appears
            // once.
            Assert.Equal(new[] { en, other }, collection.GetConditions(2));
            Assert.Equal(new[] { en, other }, collection.GetConditions(new[] { 1, 3 }));
            // Each lookup returns a new list, so clearing it leaves the stored conditions
            // unchanged.
            var list = collection.GetConditions(1);
            list.Clear();
            Assert.Single(collection.GetConditions(1));
            // The indexer is positional: index 1 is the second added entry, the only one that
            // holds key 3.
            Assert.True(collection.Remove(collection[1]));
            Assert.Empty(collection.GetConditions(3));
        }

        [Fact]
        public void ReplaceKeepsTestAddressesThatStillExist()
        {
            // 0x2050 is not in the map, so it is left out of TestRegisterAddresses but still
            // remembered.
            var map = new RegMap(new List<string> { Map }, false, null, TestRegisters: new List<int> { 0x2010, 0x2011, 0x2050 });
            Assert.Equal(new[] { 0x2010, 0x2011 }, map.TestRegisterAddresses);
            Assert.DoesNotContain(0x2010, map.NonTestRegisterAddresses);

            // Moving SPARE to offset 0x50 drops 0x2011 and creates 0x2050. The test list is
            // filtered again against the new registers, so 0x2050 now appears.
            map.ReplacePDPXMLFile(Map.Replace("0x11</spirit:addressOffset>", "0x50</spirit:addressOffset>"), false);
            Assert.Equal(new[] { 0x2010, 0x2050 }, map.TestRegisterAddresses);
            Assert.False(map.Registers.ContainsKey(0x2011));
            // Loading the same map twice in one RegMap throws.
            Assert.Throws<ArgumentException>(() => new RegMap(new List<string> { Map, Map }, false));
        }
    }
}
