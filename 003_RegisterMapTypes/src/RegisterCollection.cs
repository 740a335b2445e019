/*
 * Wraps a dictionary of concrete Register objects keyed by address and exposes it as a read-only
 * dictionary of IRegister. The concrete indexer lets holders read and replace Register instances
 * directly, while new addresses can only be added from this assembly through the internal Add.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    public class RegisterCollection : IReadOnlyDictionary<int, IRegister>
    { 
        public IEnumerable<int> Keys { get { return _registers.Keys; } }
        public IEnumerable<IRegister> Values { get { return _registers.Values; } }
        public int Count { get { return _registers.Count; } }
        /// <summary>
        /// Reading a missing address throws KeyNotFoundException; setting one adds the address or
        /// replaces its register.
        /// </summary>
        public Register this[int address]
        {
            get { return _registers[address]; }
            set { _registers[address] = value; }
        }
        IRegister IReadOnlyDictionary<int, IRegister>.this[int address]
        {
            get { return _registers[address]; }
        }

        internal void Add(int address, Register register)
        {
            _registers.Add(address, register);
        }

        public bool ContainsKey(int key)
        {
            return _registers.ContainsKey(key);
        }
        /// <summary>
        /// The out value is null when the key is absent.
        /// </summary>
        public bool TryGetValue(int key, out IRegister value)
        {
            var retResult = _registers.TryGetValue(key, out var retVal);
            value = retVal;
            return retResult;
        }
        public IEnumerator<KeyValuePair<int, IRegister>> GetEnumerator()
        {
            return _registers.Select(x => new KeyValuePair<int, IRegister>(x.Key, x.Value)).GetEnumerator();
        }
        /// <summary>
        /// The non-generic enumerator comes straight from the inner dictionary, so it yields
        /// KeyValuePair&lt;int, Register&gt; rather than the IRegister pairs of the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _registers.GetEnumerator();
        }

        private readonly Dictionary<int, Register> _registers = new Dictionary<int, Register>();
    }
}
