using CommManager;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Map between bit fields (name, register space) and the controls that show them. Each control
    /// stands for one bit field; one bit field may have several controls (each radio button of a
    /// group is added on its own), and the bit-field indexer returns the first one added.
    /// </summary>
    public class BitFieldControlMap
    {
        private readonly Dictionary<Control, (string bfName, RegisterSpace registerSpace)> control_to_BitField = new Dictionary<Control, (string bfName, RegisterSpace registerSpace)>();
        private readonly Dictionary<(string bfName, RegisterSpace registerSpace), Control> bitField_to_Control = new Dictionary<(string bfName, RegisterSpace registerSpace), Control>();

        public IEnumerable<(string bfName, RegisterSpace registerSpace)> BitFields
        {
            get { return bitField_to_Control.Keys; }
        }

        public IEnumerable<Control> Controls
        {
            get { return control_to_BitField.Keys; }
        }

        /// <summary>
        /// An unmapped control yields an empty name, which BlockForm tests for.
        /// </summary>
        public (string bfName, RegisterSpace registerSpace) this[Control control]
        {
            get { return control_to_BitField.TryGetValue(control, out var bitField) ? bitField : ("", RegisterSpace.DUT); }
        }

        public Control this[(string bfName, RegisterSpace registerSpace) bitField]
        {
            get { return bitField_to_Control[bitField]; }
        }

        public void Add(string bfName, Control control)
        {
            Add(bfName, RegisterSpace.DUT, control);
        }

        public void Add(string bfName, RegisterSpace registerSpace, Control control)
        {
            control_to_BitField[control] = (bfName, registerSpace);
            if (!bitField_to_Control.ContainsKey((bfName, registerSpace)))
                bitField_to_Control.Add((bfName, registerSpace), control);
        }
    }
}
