/*
 * All members delegate to one private Dictionary, so names are matched case-sensitively by the
 * default string comparer. A missing name in either indexer throws KeyNotFoundException, while
 * TryGetValue and ContainsKey are the non-throwing checks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    /// <summary>
    /// Name-keyed bit field dictionary that exposes IBitField read-only while keeping the
    /// concrete BitField for internal edits.
    /// </summary>
    public class BitFieldCollection : IReadOnlyDictionary<string, IBitField>
    {
        public IEnumerable<string> Keys { get { return _bitFields.Keys; } }
        public IEnumerable<IBitField> Values { get { return _bitFields.Values; } }
        public int Count { get { return _bitFields.Count; } }
        /// <summary>
        /// Returns the concrete type so code in this assembly can reach internal members such as
        /// FieldMask and register.
        /// </summary>
        public BitField this[string name]
        {
            get { return _bitFields[name]; }
        }
        IBitField IReadOnlyDictionary<string, IBitField>.this[string name]
        {
            get { return _bitFields[name]; }
        }

        /// <summary>
        /// Internal so only the map adds bit fields; a duplicate name throws from Dictionary.Add.
        /// </summary>
        internal void Add(string name, BitField bitField)
        {
            _bitFields.Add(name, bitField);
        }

        /// <summary>
        /// Returns false rather than throwing when the name is absent.
        /// </summary>
        internal bool Remove(string name)
        {
            return _bitFields.Remove(name);
        }

        public bool ContainsKey(string key)
        {
            return _bitFields.ContainsKey(key);
        }
        public bool TryGetValue(string key, out IBitField value)
        {
            // The out variable is typed BitField; it is copied through a local because an out
            // argument of the narrower type cannot be passed for an IBitField parameter.
            var retResult = _bitFields.TryGetValue(key, out var retVal);
            value = retVal;
            return retResult;
        }
        public IEnumerator<KeyValuePair<string, IBitField>> GetEnumerator()
        {
            // Each pair is rebuilt with the interface type because the dictionary yields
            // KeyValuePair<string, BitField>, which does not convert to KeyValuePair<string,
            // IBitField>.
            return _bitFields.Select(x => new KeyValuePair<string, IBitField>(x.Key, x.Value)).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path yields the dictionary's own pairs with BitField values, not the
            // IBitField pairs of the generic enumerator.
            return _bitFields.GetEnumerator();
        }

        private readonly Dictionary<string, BitField> _bitFields = new Dictionary<string, BitField>();
    }
}
