/*
 * The read-only surface of a parsed register map: registers keyed by address and bit fields keyed
 * by name, plus the exclusion, rename, restriction and IRQ tables taken from resources. It also
 * exposes address groupings split into test and non-test sets, the read and write access
 * conditions, and the batch-write skip list.
 */
using System.Collections.Generic;


namespace RegisterMapTypes
{
    public interface IRegMap
    {
        AddressWidth RegisterAddressWidth { get; }
        IReadOnlyDictionary<int, IRegister> Registers { get; }
        IReadOnlyDictionary<string, IBitField> BitFields { get; }
        IReadOnlyDictionary<string, string> IRQBitFields { get; }
        IEnumerable<string> ExcludedBitFields { get; }
        IEnumerable<int> ExcludedRegisters { get; }
        IReadOnlyDictionary<string, string> RenamedBitFields { get; }
        IReadOnlyDictionary<string, List<int>> RestrictedBitFields { get; }
        IEnumerable<int> AllRegisterAddresses { get; }
        IEnumerable<int> NonTestRegisterAddresses { get; }
        IEnumerable<int> TestRegisterAddresses { get; }
        CommAccessConditionsCollection WriteRegisterConditions { get; }
        CommAccessConditionsCollection ReadRegisterConditions { get; }
        List<int> RegistersToSkipInBatchWrite { get; }
    }
}
