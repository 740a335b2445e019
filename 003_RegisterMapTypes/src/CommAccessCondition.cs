using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    /// <summary>
    /// A bit field that must hold ActiveValue while certain registers are accessed; InactiveValue
    /// is its normal state.
    /// </summary>
    public class CommAccessCondition
    {
        public CommAccessCondition(string bitFieldName, int activeValue, int inactiveValue)
        {
            BitFieldName = bitFieldName;
            ActiveValue = activeValue;
            InactiveValue = inactiveValue;
        }

        public string BitFieldName { get; }
        public int ActiveValue { get; }
        public int InactiveValue { get; }
    }

    /// <summary>
    /// One group of conditions and the register addresses they guard.
    /// </summary>
    public class CommAccessConditions
    {
        public CommAccessConditions(List<CommAccessCondition> bitFieldConditions, IEnumerable<int> registerAddresses)
        {
            BitFieldConditions = bitFieldConditions;
            RegisterAddresses = registerAddresses.ToList();
        }

        public List<CommAccessCondition> BitFieldConditions { get; }
        public List<int> RegisterAddresses { get; }
    }

    /// <summary>
    /// The condition groups of a register space. Lookups return a new list each call holding the
    /// stored condition instances, so callers may edit the list and compare conditions by reference.
    /// </summary>
    public class CommAccessConditionsCollection : List<CommAccessConditions>
    {
        /// <summary>
        /// The addresses are copied, because callers may pass a live view such as a map's keys.
        /// </summary>
        public void Add(List<CommAccessCondition> conditions, IEnumerable<int> addresses)
        {
            Add(new CommAccessConditions(conditions, addresses));
        }

        public List<CommAccessCondition> GetConditions(int address)
        {
            return this.Where(x => x.RegisterAddresses.Contains(address)).SelectMany(x => x.BitFieldConditions).Distinct().ToList();
        }

        public List<CommAccessCondition> GetConditions(IEnumerable<int> addresses)
        {
            return this.Where(x => x.RegisterAddresses.Intersect(addresses).Any()).SelectMany(x => x.BitFieldConditions).Distinct().ToList();
        }
    }
}
