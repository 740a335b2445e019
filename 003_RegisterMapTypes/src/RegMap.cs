/*
 * Builds an in-memory register map from one or more PDP XML strings and keeps register bytes and
 * bit field values reachable by address and name. The constructor passes each string to
 * PDPXmlParser, which is given this map and supplies the address width. It then applies optional
 * resource tables and narrows the test register list to addresses that exist. Bit fields split
 * across registers arrive as fragments that are merged by base name, and each piece is attached to
 * a Register created on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace RegisterMapTypes
{
    public class RegMap : IRegMap
    {
        /// <summary>
        /// The test register list as given to the constructor, kept unfiltered so ReplacePDPXMLFile
        /// can filter it again against the new registers; it stays null when none was given.
        /// </summary>
        private readonly List<int> testRegisterRange;
        public AddressWidth RegisterAddressWidth { get; private set; }
        public IReadOnlyDictionary<int, IRegister> Registers
        {
            get { return _Registers; }
        }
        public IReadOnlyDictionary<string, IBitField> BitFields
        {
            get { return _BitFields; }
        }
        public IReadOnlyDictionary<string, string> IRQBitFields
        {
            get { return _IRQBitFields; }
        }
        public IEnumerable<string> ExcludedBitFields
        {
            get { return _ExcludedBitFields; }
        }
        /// <summary>
        /// Yields, lazily on each enumeration, the address of every register whose bit fields all
        /// appear in ExcludedBitFields; a register with no bit fields also qualifies, since All is
        /// true on an empty sequence.
        /// </summary>
        public IEnumerable<int> ExcludedRegisters
        {
            get
            {
                foreach (var bf in Registers.Values)
                {
                    if (bf.BitFields.All(x => ExcludedBitFields.Contains(x.Name)))
                    {
                        yield return bf.Address;
                    }
                }
            }
        }
        public IReadOnlyDictionary<string, string> RenamedBitFields
        {
            get { return _RenamedBitFields; }
        }
        public IReadOnlyDictionary<string, List<int>> RestrictedBitFields
        {
            get { return _RestrictedBitFields; }
        }
        public IEnumerable<int> AllRegisterAddresses
        {
            get { return Registers.Keys; }
        }
        /// <summary>
        /// Recomputed and copied to a new list on every get, leaving out any address in the
        /// filtered test list.
        /// </summary>
        public IEnumerable<int> NonTestRegisterAddresses
        {
            get { return AllRegisterAddresses.Where(x => !testRegisterAddresses.Contains(x)).ToList(); }
        }
        public IEnumerable<int> TestRegisterAddresses
        {
            get { return testRegisterAddresses; }
        }

        /// <summary>
        /// Wraps a single PDP XML string in a one-element list and delegates to the list
        /// constructor.
        /// </summary>
        public RegMap(string pdpFile, bool UseCustomerFacingNames = true, RegMapResources resources = null, List<int> testRegisters = null)
            : this(new List<string>() { pdpFile }, UseCustomerFacingNames, resources, testRegisters)
        {
        }


        #region Public Methods/////////////////////////////////

        /// <summary>
        /// Parsing runs before the resource tables are read so that wildcard exclusions can match
        /// bit field names that already exist. With null resources the access conditions and skip
        /// list stay as their empty defaults. Test addresses not present in the parsed map are
        /// dropped, e.g. a test list {0x70, 0x80} over a map holding only 0x70 yields {0x70}.
        /// </summary>
        public RegMap(List<string> pdpFiles, bool UseCustomerFacingNames = true, RegMapResources resources = null, List<int> TestRegisters = null)
        {
            pdpFiles.ForEach(x => AddPDPXMLFile(x, UseCustomerFacingNames));
            if (resources != null)
            {
                ParseResourceCollections(resources);
                WriteRegisterConditions = resources.WriteRegisterConditions;
                ReadRegisterConditions = resources.ReadRegisterConditions;
                RegistersToSkipInBatchWrite = resources.RegistersToSkipInBatchWrite;
            }
            if (TestRegisters != null)
            {
                testRegisterRange = TestRegisters;
                testRegisterAddresses = TestRegisters.Where(x => AllRegisterAddresses.Contains(x)).ToList();
            }
            else
            {
                testRegisterAddresses = new List<int>();
            }

        }

        /// <summary>
        /// Takes file contents, not a path: the text is UTF-8 encoded into a memory stream for the
        /// parser, which adds to the registers and bit fields already in this map.
        /// RegisterAddressWidth is overwritten, so after several files it reflects the last one
        /// parsed.
        /// </summary>
        public void AddPDPXMLFile(string fileContents, bool UseCustomerFacingNames = true)
        {
            Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(fileContents));
            PDPXmlParser working = new PDPXmlParser();
            working.ReadMainRegMapFile(stream, this, UseCustomerFacingNames);
            RegisterAddressWidth = working.RegisterAddressWidth;
            
        }
        /// <summary>
        /// Discards all registers and bit fields before parsing, but keeps the exclusion, rename,
        /// restriction and IRQ tables built from resources. The test address list is refreshed only
        /// when one was given to the constructor.
        /// </summary>
        public void ReplacePDPXMLFile(string fileContents, bool UseCustomerFacingNames = true)
        {
            _Registers = new RegisterCollection();
            _BitFields = new BitFieldCollection();

            Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(fileContents));
            PDPXmlParser working = new PDPXmlParser();
            working.ReadMainRegMapFile(stream, this, UseCustomerFacingNames);
            RegisterAddressWidth = working.RegisterAddressWidth;

            if (testRegisterRange != null)
            {
                testRegisterAddresses = testRegisterRange.Where(x => AllRegisterAddresses.Contains(x)).ToList();
            }
            
        }

        /// <summary>
        /// Each table is optional and skipped when null. Entries are appended to the existing
        /// tables, and a rename, restriction or IRQ key that is already present makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public void ParseResourceCollections(RegMapResources resources)
        {
            if (resources.rsExclusions != null)
            {
                foreach (System.Collections.DictionaryEntry ex in resources.rsExclusions)
                {
                    var exString = ex.Value.ToString();
                    if (exString != "")
                    {
                        // A trailing asterisk marks a prefix: every asterisk is stripped, and each
                        // bit field name in the map at this moment that starts with the rest is
                        // excluded. For example, "ADC_*" matches "ADC_GAIN" and "ADC_MODE". Fields
                        // added by a later parse are not matched.
                        if (exString.EndsWith("*"))
                        {
                            string excludedBFPrefix = exString.Replace("*", "");
                            _ExcludedBitFields.AddRange(BitFields.Select(x => x.Key).Where(x => x.StartsWith(excludedBFPrefix)));
                        }
                        else
                        {
                            _ExcludedBitFields.Add(exString);
                        }

                    }
                }
            }
            if (resources.rsRename != null)
            {
                foreach (System.Collections.DictionaryEntry ren in resources.rsRename)
                {
                    var keyString = ren.Key.ToString();
                    // Empty keys and the key "String0" are skipped, both here and in the
                    // restriction and IRQ tables below.
                    if (keyString != "" && keyString != "String0")
                    {
                        _RenamedBitFields.Add(keyString, ren.Value.ToString());
                    }
                }
            }
            if (resources.rsRestrictions != null)
            {
                foreach (System.Collections.DictionaryEntry rest in resources.rsRestrictions)
                {
                    var keyString = rest.Key.ToString();
                    if (keyString != "" && keyString != "String0")
                    {
                        // The value is a comma-separated list of integers, e.g. "1,4,7" becomes
                        // [1, 4, 7]; a non-numeric item makes Convert.ToInt32 throw
                        // FormatException.
                        List<int> wList = (rest.Value.ToString().Split(',')).Select(x => Convert.ToInt32(x)).ToList();
                        _RestrictedBitFields.Add(keyString, wList);
                    }
                }
            }
            if (resources.rsIRQBFs != null)
            {
                foreach (System.Collections.DictionaryEntry rirq in resources.rsIRQBFs)
                {
                    var keyString = rirq.Key.ToString();
                    if (keyString != "" && keyString != "String0")
                    {
                        _IRQBitFields.Add(keyString, rirq.Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the address is unknown or the stored register is not a concrete
        /// Register.
        /// </summary>
        public void SetRegister(int address, byte value)
        {
            IRegister result;
            if (!Registers.TryGetValue(address, out result))
            {
                return;
            }

            var reg = result as Register;
            if (reg != null)
            {
                reg.Value = value;
            }
        }

        /// <summary>
        /// Unlike SetRegister, this reports an unknown address by throwing ArgumentException.
        /// </summary>
        public void GetRegister(int address, out byte value)
        {
            IRegister result;
            if (!Registers.TryGetValue(address, out result))
            {
                throw new ArgumentException($"The RegMapStore does not contain address: {address}");
            }

            value = result.Value;
        }

        /// <summary>
        /// Unknown names are ignored silently. The multi-register type is checked first so that its
        /// own Value setter handles the write; an IBitField of neither type is left unchanged.
        /// </summary>
        public void SetBitField(string bfName, long value)
        {
            IBitField result;
            if (!BitFields.TryGetValue(bfName, out result))
            {
                return;
            }

            var mrbf = result as MultiRegisterBitField;
            if (mrbf != null)
            {
                mrbf.Value = value;
                return;
            }

            var bf = result as BitField;
            if (bf != null)
            {
                bf.Value = value;
                return;
            }
        }

        /// <summary>
        /// Throws ArgumentException for an unknown name, whereas SetBitField returns quietly.
        /// </summary>
        public void GetBitField(string bfName, out long value)
        {
            IBitField result;
            if (!BitFields.TryGetValue(bfName, out result))
            {
                throw new ArgumentException("The RegMapStore does not contain bit field: " + bfName);
            }

            value = result.Value;
        }

        #endregion

        #region Internal Methods//////////////////////////////

        /// <summary>
        /// Fragments are keyed by BaseName: the first one creates a MultiRegisterBitField and later
        /// ones are appended to it, but a plain field already holding that name raises
        /// InvalidDataException. A non-fragment field needs a unique Name or ArgumentException is
        /// thrown. The name check happens before any register is touched, so a duplicate leaves the
        /// registers unchanged.
        /// </summary>
        internal void AddBitField(BitField bitField)
        {
            var bfFragment = bitField as BitFieldFragment;
            if (bfFragment != null)
            {
                if (_BitFields.ContainsKey(bfFragment.BaseName))
                {
                    var mrbf = _BitFields[bfFragment.BaseName] as MultiRegisterBitField;
                    if (mrbf != null)
                    {
                        mrbf.AddBitFieldFragment(bfFragment);
                    }
                    else
                    {
                        throw new InvalidDataException("This PDP files contains multiple copies of the bit field: " + bfFragment.BaseName);
                    }
                }
                else
                {
                    var mrbf = new MultiRegisterBitField(bfFragment);
                    _BitFields.Add(bfFragment.BaseName, mrbf);
                }
            }
            else
            {
                if (_BitFields.ContainsKey(bitField.Name))
                {
                    throw new ArgumentException("BitField with this key already exists.");
                }

                _BitFields.Add(bitField.Name, bitField);
            }

            // Each piece yielded by the field is attached to the register at its address, and a
            // register not seen before is created from the piece's register name and address, so
            // registers exist only where some bit field lands.
            foreach (var bf in bitField)
            {
                if (!Registers.Keys.Contains(bf.RegisterAddress))
                {
                    var newreg = new Register(bf.RegisterName, bf.RegisterAddress);
                    _Registers.Add(bf.RegisterAddress, newreg);
                }

                _Registers[bf.RegisterAddress].AddBitField(bf);
            }
        }

        /// <summary>
        /// Removes the field from the name table and from every register that holds a piece of it,
        /// matching fragments by BaseName and other fields by Name; an unknown name throws
        /// ArgumentException.
        /// </summary>
        internal void RemoveBitField(string bfName)
        {
            if (_BitFields.ContainsKey(bfName))
            {
                _BitFields.Remove(bfName);

                foreach (Register reg in Registers.Values)
                {
                    bool remove = false;
                    // The loop stops at the first matching piece, so remove is true only when this
                    // register holds part of the field.
                    foreach (var bf in reg.BitFields)
                    {
                        var bff = bf as BitFieldFragment;
                        if (bff != null)
                        {
                            remove = bff.BaseName == bfName;
                        }
                        else
                        {
                            remove = bf.Name == bfName;
                        }

                        if (remove)
                        {
                            break;
                        }
                    }

                    if (remove)
                    {
                        reg.RemoveBitField(bfName);
                    }
                }

            }
            else
            {
                throw new ArgumentException(bfName + " not found.");
            }
        }
        #endregion

        #region Internal Properties/////////////////////////////

        /// <summary>
        /// These give code in this assembly the concrete, mutable collections that sit behind the
        /// read-only Registers and BitFields views.
        /// </summary>
        internal RegisterCollection WritableRegisters
        {
            get
            {
                return _Registers;
            }
        }
        internal BitFieldCollection WritableBitFields
        {
            get
            {
                return _BitFields;
            }
        }

        /// <summary>
        /// The constructor replaces these with the resource collections when resources are given;
        /// otherwise they stay empty.
        /// </summary>
        public CommAccessConditionsCollection WriteRegisterConditions { get; } = new CommAccessConditionsCollection();
        public CommAccessConditionsCollection ReadRegisterConditions { get; } = new CommAccessConditionsCollection();
        public List<int> RegistersToSkipInBatchWrite { get; } = new List<int>();
        #endregion

        #region Private Variables/////////////////////////////
        /// <summary>
        /// Not readonly because ReplacePDPXMLFile swaps in new empty collections.
        /// </summary>
        private RegisterCollection _Registers = new RegisterCollection();
        private BitFieldCollection _BitFields = new BitFieldCollection();

        private readonly Dictionary<string, string> _IRQBitFields = new Dictionary<string, string>();
        private readonly List<string> _ExcludedBitFields = new List<string>();
        private readonly Dictionary<string, string> _RenamedBitFields = new Dictionary<string, string>();
        private readonly Dictionary<string, List<int>> _RestrictedBitFields = new Dictionary<string, List<int>>();

        /// <summary>
        /// Test addresses filtered to those present in Registers, or an empty list when no test
        /// registers were given.
        /// </summary>
        private List<int> testRegisterAddresses;


        #endregion
    }

    /// <summary>
    /// Pairs a bit field collection with a register collection, exposed as NewBitFieldValues and
    /// NewRegisterValues.
    /// </summary>
    public class DataChangedArgs
    {
        public BitFieldCollection NewBitFieldValues { get; }
        public RegisterCollection NewRegisterValues { get; }
        public DataChangedArgs(BitFieldCollection newBitFields, RegisterCollection newRegisters)
        {
            NewBitFieldValues = newBitFields;
            NewRegisterValues = newRegisters;
        }

    }
}
