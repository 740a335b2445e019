/*
 * Shows the scanned addresses as a checked list and, when OK is pressed, turns the checked rows
 * back into GroupAddresses and decides GroupModeEnabled. SetAddresses must run first, because it
 * fills both the list and the addresses field whose indices the OK handler reads. Cancel leaves
 * both properties as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Lets the user pick which of the DUTs found on the bus form a write group. While the active
    /// device belongs to the group, EVKitGUI sends its DUT writes to every member.
    /// </summary>
    public class GroupWriteModeForm : Form
    {
        public event EventHandler GroupModeStatusChanged;

        private WelrevexStyle.WelrevexCheckBox welrevexCheckBoxEnable;
        private CheckedListBox checkedListBoxDevices;
        private Label labelDevices;
        private WelrevexStyle.WelrevexButton welrevexButtonOK;
        private WelrevexStyle.WelrevexButton welrevexButtonCancel;

        /// <summary>
        /// Parallel to the list items: row i shows addresses[i].
        /// </summary>
        private List<byte> addresses = new List<byte>();

        public GroupWriteModeForm()
        {
            InitializeComponent();
        }

        public bool GroupModeEnabled { get; private set; }

        public List<byte> GroupAddresses { get; private set; } = new List<byte>();

        /// <summary>
        /// Lists the devices found on the bus. A new scan ends any group set up before it; the
        /// active device starts checked.
        /// </summary>
        public void SetAddresses(List<byte> dutAddressesOnBus, byte activeAddress)
        {
            addresses = dutAddressesOnBus.ToList();
            checkedListBoxDevices.Items.Clear();
            foreach (byte address in addresses)
                checkedListBoxDevices.Items.Add("0x" + address.ToString("X2"), address == activeAddress);
            welrevexCheckBoxEnable.Checked = false;
            GroupModeEnabled = false;
            GroupAddresses = new List<byte>();
        }

        private void welrevexButtonOK_Click(object sender, EventArgs e)
        {
            // Checked rows 0 and 2 of [0x10, 0x12, 0x14] give [0x10, 0x14].
            GroupAddresses = checkedListBoxDevices.CheckedIndices.Cast<int>().Select(i => addresses[i]).ToList();
            // A group needs at least two devices.
            GroupModeEnabled = welrevexCheckBoxEnable.Checked && GroupAddresses.Count > 1;
            DialogResult = DialogResult.OK;
            // Raised on every OK, even when nothing changed.
            GroupModeStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.welrevexCheckBoxEnable = new WelrevexStyle.WelrevexCheckBox();
            this.labelDevices = new System.Windows.Forms.Label();
            this.checkedListBoxDevices = new System.Windows.Forms.CheckedListBox();
            this.welrevexButtonOK = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonCancel = new WelrevexStyle.WelrevexButton();
            this.SuspendLayout();
            // 
            // welrevexCheckBoxEnable
            // 
            this.welrevexCheckBoxEnable.AutoSize = true;
            this.welrevexCheckBoxEnable.Location = new System.Drawing.Point(12, 12);
            this.welrevexCheckBoxEnable.Name = "welrevexCheckBoxEnable";
            this.welrevexCheckBoxEnable.TabIndex = 0;
            this.welrevexCheckBoxEnable.Text = "Enable group write mode";
            // 
            // labelDevices
            // 
            this.labelDevices.AutoSize = true;
            this.labelDevices.Location = new System.Drawing.Point(12, 42);
            this.labelDevices.Name = "labelDevices";
            this.labelDevices.TabIndex = 1;
            this.labelDevices.Text = "Devices written together:";
            // 
            // checkedListBoxDevices
            // 
            this.checkedListBoxDevices.CheckOnClick = true;
            this.checkedListBoxDevices.Location = new System.Drawing.Point(12, 64);
            this.checkedListBoxDevices.Name = "checkedListBoxDevices";
            this.checkedListBoxDevices.Size = new System.Drawing.Size(236, 130);
            this.checkedListBoxDevices.TabIndex = 2;
            // 
            // welrevexButtonOK
            // 
            this.welrevexButtonOK.Location = new System.Drawing.Point(82, 206);
            this.welrevexButtonOK.Name = "welrevexButtonOK";
            this.welrevexButtonOK.Size = new System.Drawing.Size(80, 28);
            this.welrevexButtonOK.TabIndex = 3;
            this.welrevexButtonOK.Text = "OK";
            this.welrevexButtonOK.UseVisualStyleBackColor = true;
            this.welrevexButtonOK.Click += new System.EventHandler(this.welrevexButtonOK_Click);
            // 
            // welrevexButtonCancel
            // 
            this.welrevexButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.welrevexButtonCancel.Location = new System.Drawing.Point(168, 206);
            this.welrevexButtonCancel.Name = "welrevexButtonCancel";
            this.welrevexButtonCancel.Size = new System.Drawing.Size(80, 28);
            this.welrevexButtonCancel.TabIndex = 4;
            this.welrevexButtonCancel.Text = "Cancel";
            this.welrevexButtonCancel.UseVisualStyleBackColor = true;
            // 
            // GroupWriteModeForm
            // 
            this.AcceptButton = this.welrevexButtonOK;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.welrevexButtonCancel;
            this.ClientSize = new System.Drawing.Size(260, 246);
            this.Controls.Add(this.welrevexCheckBoxEnable);
            this.Controls.Add(this.labelDevices);
            this.Controls.Add(this.checkedListBoxDevices);
            this.Controls.Add(this.welrevexButtonOK);
            this.Controls.Add(this.welrevexButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupWriteModeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Group Write Mode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
