using System.Collections.Generic;

namespace RegisterMapTypes
{
    /// <summary>
    /// One group of a conditional batch access: the condition writes, then the registers written
    /// or read under those conditions.
    /// </summary>
    public class RegistersWithConditions
    {
        public RegistersWithConditions(List<(int, byte)> conditions, List<(int, byte)> registers)
        {
            Conditions = conditions;
            Registers = registers;
        }

        public List<(int RegisterAddress, byte WriteValue)> Conditions { get; }
        public List<(int RegisterAddress, byte WriteValue)> Registers { get; }
    }

    /// <summary>
    /// A bit field name with a value, for batched bit field reads and writes.
    /// </summary>
    public class BitFieldNameValuePair
    {
        public BitFieldNameValuePair(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public int Value { get; }
    }
}
