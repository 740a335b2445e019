using CommManager;
using RegisterMapTypes;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Base of the status panel beside the block diagram. It reaches the device only through its
    /// events; UpdatePanel redraws it from EVKitGUI.RegMaps without bus access.
    /// </summary>
    public class StatusForm : Form
    {
        public event BitFieldChangedHandler BitFieldChanged;
        public event BitFieldsChangedHandler BitFieldsChanged;
        public event RequestBitFieldReadHandler RequestBitFieldRead;
        public event RequestBitFieldsReadHandler RequestBitFieldsRead;

        public StatusForm()
        {
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
        }

        public virtual void UpdatePanel()
        {
        }

        /// <summary>
        /// Disables the controls that read the device, e.g. while a group address is active.
        /// </summary>
        public virtual void SetReadEnable(bool enable)
        {
        }

        protected void RaiseBitFieldChanged(string name, int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            BitFieldChanged?.Invoke(this, name, value, registerSpace);
        }

        protected void RaiseBitFieldsChanged(List<BitFieldNameValuePair> bitFields, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            BitFieldsChanged?.Invoke(this, bitFields, registerSpace);
        }

        protected bool RaiseRequestBitFieldRead(string name, out int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            value = 0;
            return RequestBitFieldRead != null && RequestBitFieldRead(this, name, out value, registerSpace);
        }

        protected bool RaiseRequestBitFieldsRead(List<string> names, out List<BitFieldNameValuePair> values, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            values = null;
            return RequestBitFieldsRead != null && RequestBitFieldsRead(this, names, out values, registerSpace);
        }
    }
}
