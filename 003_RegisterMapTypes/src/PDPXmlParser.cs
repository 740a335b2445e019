/*
 * Walks every addressBlock and turns each register's fields into BitField or BitFieldFragment
 * objects that are handed to RegMap.AddBitField, while registers without usable fields go straight
 * into WritableRegisters. Each field's reset value is cut out of its register's reset value, and
 * its access falls back to the register's access. Missing elements read as empty text, so absent
 * numbers become 0. RegisterAddressWidth holds a result only after ReadMainRegMapFile has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RegisterMapTypes
{
    /// <summary>
    /// Reads an IP-XACT register map (SPIRIT 1685-2009: component / memoryMaps / memoryMap /
    /// addressBlock / register / field) into a RegMap. Elements are matched by local name.
    /// A field named Name[msb:lsb] is one register's fragment of the multi-register field Name.
    /// Optional field vendorExtensions: audienceLevel, exportToDatasheet, and
    /// writeAccessRestriction with its blockEnableBitField attribute.
    /// </summary>
    public class PDPXmlParser
    {
        /// <summary>
        /// SixteenBit when any register address exceeds 0xFF, else EightBit.
        /// </summary>
        public AddressWidth RegisterAddressWidth { get; private set; }

        /// <summary>
        /// A malformed number, enum name or boolean throws out of this method, leaving in regMap
        /// the fields already added.
        /// </summary>
        public void ReadMainRegMapFile(Stream stream, RegMap regMap, bool useCustomerFacingNames)
        {
            XDocument document = XDocument.Load(stream);
            int maxAddress = 0;
            foreach (XElement block in Descendants(document.Root, "addressBlock"))
            {
                // An absent baseAddress counts as 0, so register offsets are then used as absolute
                // addresses.
                int baseAddress = ParseNumber(Child(block, "baseAddress"));
                foreach (XElement registerElement in Children(block, "register"))
                {
                    string registerName = Child(registerElement, "name");
                    int address = baseAddress + ParseNumber(Child(registerElement, "addressOffset"));
                    // A register without a reset element gives null here; Child then returns empty
                    // text and the reset is 0.
                    long registerReset = ParseNumber(Child(Children(registerElement, "reset").FirstOrDefault(), "value"));
                    string registerAccess = Child(registerElement, "access");
                    maxAddress = Math.Max(maxAddress, address);

                    bool hasFields = false;
                    foreach (XElement fieldElement in Children(registerElement, "field"))
                    {
                        string name = Child(fieldElement, "name");
                        string displayName = Child(fieldElement, "displayName");
                        // With customer-facing names a field is keyed by its displayName when it
                        // has one, otherwise by its internal name; that key is also what the range
                        // pattern is matched against.
                        string key = useCustomerFacingNames && displayName != "" ? displayName : name;
                        // Unnamed and RESERVED fields are skipped and do not count toward
                        // hasFields.
                        if (key == "" || key.Equals("RESERVED", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        hasFields = true;
                        regMap.AddBitField(ReadField(fieldElement, key, displayName == "" ? key : displayName, registerName, address, registerReset, registerAccess));
                    }

                    // A register with no usable fields still gets a WritableRegisters entry;
                    // ContainsKey avoids a duplicate-key throw when two blocks give the same
                    // address.
                    if (!hasFields && !regMap.WritableRegisters.ContainsKey(address))
                    {
                        regMap.WritableRegisters.Add(address, new Register(registerName, address));
                    }
                }
            }
            // Example: a highest address of 0x100 selects SixteenBit, while 0xFF stays EightBit.
            RegisterAddressWidth = maxAddress > 0xFF ? AddressWidth.SixteenBit : AddressWidth.EightBit;
        }

        private static BitField ReadField(XElement field, string key, string displayName, string registerName, int address, long registerReset, string registerAccess)
        {
            int offset = ParseNumber(Child(field, "bitOffset"));
            int width = ParseNumber(Child(field, "bitWidth"));
            // Example: register reset 0xA5, bitOffset 4, bitWidth 3 gives (0xA5 >> 4) & 0x7 = 0xA
            // & 0x7 = 2.
            long reset = (registerReset >> offset) & ((1L << width) - 1);
            string access = Child(field, "access");
            AccessType accessType = ParseAccess(access != "" ? access : registerAccess);

            XElement extensions = Children(field, "vendorExtensions").FirstOrDefault();
            string audience = Child(extensions, "audienceLevel");
            string export = Child(extensions, "exportToDatasheet");
            XElement restrictionElement = Children(extensions, "writeAccessRestriction").FirstOrDefault();
            // Enum names match case-insensitively; an unknown name throws.
            AudienceLevel audienceLevel = audience == "" ? AudienceLevel.Normal : (AudienceLevel)Enum.Parse(typeof(AudienceLevel), audience, true);
            // A missing exportToDatasheet means true; other text goes through bool.Parse, which
            // accepts only true or false in any letter case.
            bool exportToDatasheet = export == "" || bool.Parse(export);
            WriteAccessRestriction restriction = restrictionElement == null ? WriteAccessRestriction.Unknown
                : (WriteAccessRestriction)Enum.Parse(typeof(WriteAccessRestriction), restrictionElement.Value.Trim(), true);
            // The attribute cast yields null when the attribute is absent, as the null-conditional
            // does when there is no restriction element, and both become empty.
            string blockEnable = (string)restrictionElement?.Attribute("blockEnableBitField") ?? "";

            // Example: key Gain[15:8] gives base name Gain and lsb 8; Gain[3] gives base Gain and
            // lsb 3, since a single index is its own LSB.
            Match range = Regex.Match(key, @"^(.+)\[(\d+)(?::(\d+))?\]$");
            if (range.Success)
            {
                int lsb = int.Parse(range.Groups[range.Groups[3].Success ? 3 : 2].Value);
                return new BitFieldFragment(key, displayName, range.Groups[1].Value, lsb, registerName, address, offset, width,
                    accessType, reset, audienceLevel, exportToDatasheet, restriction, blockEnable);
            }
            return new BitField(key, displayName, registerName, address, offset, width, accessType, reset, audienceLevel, exportToDatasheet, restriction, blockEnable);
        }

        private static AccessType ParseAccess(string access)
        {
            // Any other value, including read-write or empty text, is treated as ReadWrite.
            switch (access)
            {
                case "read-only":
                    return AccessType.Read;
                case "write-only":
                case "writeOnce":
                    return AccessType.Write;
                default:
                    return AccessType.ReadWrite;
            }
        }

        /// <summary>
        /// Accepts "0x" hex and decimal; an empty text is 0.
        /// </summary>
        private static int ParseNumber(string text)
        {
            text = text.Trim();
            if (text == "")
            {
                return 0;
            }
            // Example: "0x1F" and "31" both give 31; text such as "1Fh" fails int.Parse with a
            // FormatException.
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(text.Substring(2), 16) : int.Parse(text);
        }

        private static IEnumerable<XElement> Descendants(XElement element, string localName)
        {
            // Matches by local name only, so elements are found whatever namespace they carry.
            return element.Descendants().Where(x => x.Name.LocalName == localName);
        }

        private static IEnumerable<XElement> Children(XElement element, string localName)
        {
            // A null element gives no children, which lets Child be chained through optional
            // elements such as a missing reset or vendorExtensions.
            return element == null ? Enumerable.Empty<XElement>() : element.Elements().Where(x => x.Name.LocalName == localName);
        }

        private static string Child(XElement element, string localName)
        {
            // Returns the trimmed text of the first matching child, or empty text when there is
            // none.
            return Children(element, localName).FirstOrDefault()?.Value.Trim() ?? "";
        }
    }
}
