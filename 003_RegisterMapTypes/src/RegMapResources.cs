using System.Collections.Generic;
using System.Resources;

namespace RegisterMapTypes
{
    /// <summary>
    /// Resource lists and access rules handed to a RegMap. A null resource set means "none".
    /// </summary>
    public class RegMapResources
    {
        public ResourceSet rsExclusions { get; set; }
        public ResourceSet rsRename { get; set; }
        public ResourceSet rsRestrictions { get; set; }
        public ResourceSet rsIRQBFs { get; set; }
        public CommAccessConditionsCollection WriteRegisterConditions { get; } = new CommAccessConditionsCollection();
        public CommAccessConditionsCollection ReadRegisterConditions { get; } = new CommAccessConditionsCollection();
        public List<int> RegistersToSkipInBatchWrite { get; } = new List<int>();
    }
}
