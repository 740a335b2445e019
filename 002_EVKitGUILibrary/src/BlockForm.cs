using CommManager;
using WelrevexStyle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    public class BlockForm : Form
    {
        public event BitFieldChangedHandler BitFieldChanged;
        public event RequestBitFieldReadHandler RequestBitFieldRead;
        public event MCLKChangedEventHandler MCLKChanged;

        protected Dictionary<string, Control> controls_Dict;
        protected Dictionary<string, TextBox> textBox_Dict;

        private readonly BitFieldControlMap genericMap = new BitFieldControlMap();
        private readonly Dictionary<(string bfName, RegisterSpace registerSpace), Action> customBitFieldHandlers;
        private readonly Dictionary<Control, Action> customControlHandlers;
        private ToolTip hint = new ToolTip();
        private ToolTip restrictedHint = new ToolTip() { ToolTipTitle = "Restricted" };
        private IContainer components;

        public IEnumerable<(string bfName, RegisterSpace registerSpace)> BitFields
        {
            get
            {
                // Keys found by Tag parsing always belong to the DUT register space. ToList takes
                // a snapshot for the union below.
                IEnumerable<(string bfName, RegisterSpace registerSpace)> controlsHaveBitFields = controls_Dict.Keys.Select<string, (string, RegisterSpace)>(x => (x, RegisterSpace.DUT)).ToList ();

                // Union drops duplicates, so a bit field mapped several ways is refreshed once per
                // UpdateAllBitFields.
                return genericMap.BitFields.Union(customBitFieldHandlers.Keys).Union(controlsHaveBitFields);
            }
        }

        public IEnumerable<Control> _Controls
        {
            get
            {
                // Union drops duplicates, so a control known to several maps is wired once in
                // RegisterControlEvents.
                return controls_Dict.Values.Union(genericMap.Controls).Union(customControlHandlers.Keys);
            }
        }

        public BlockForm()
        {
            InitializeComponent();
            this.controls_Dict = new Dictionary<string, Control>();
            this.textBox_Dict = new Dictionary<string, TextBox>();
            this.genericMap = new BitFieldControlMap();
            this.customBitFieldHandlers = new Dictionary<(string bfName, RegisterSpace registerSpace), Action>();
            this.customControlHandlers = new Dictionary<Control, Action>();
        }

        /// <summary>
        /// Derived forms must call this after their own InitializeComponent, because parsing reads
        /// this.Controls. When the base constructor runs, the derived designer has not added its
        /// controls yet. Call it once only. Handlers are attached with +=, so a second call would
        /// fire each handler twice. A second call would also make textBox_Dict.Add throw on the
        /// first tagged text box. AddGenericMapping and AddCustomControl calls must come before
        /// this, or their controls get no event handlers.
        /// </summary>
        protected void InitializeCustomAttributes()
        {
            // Order matters. RegisterControlEvents and HideExcludedControls both walk
            // controls_Dict, which parsing fills.
            parseFormForControls();
            RegisterControlEvents();
            HideExcludedControls();
        }

        protected void HideExcludedControls()
        {
            foreach (KeyValuePair<string, Control> kvp in controls_Dict)
            {
                var kvpParent = kvp; 
                // For a radio button, the parent container is shown or hidden, so the whole group
                // appears or disappears together.
                if (kvp.Value is WelrevexRadioButton)
                {
                    kvpParent = new KeyValuePair<string, Control>(kvp.Key, kvp.Value.Parent);
                }

                // Every mapped control not excluded is forced visible, overriding a designer
                // setting of Visible = false.
                if (EVKitGUI.DUTRegMap.ExcludedBitFields.Contains(kvp.Key))
                    kvpParent.Value.Visible = false;
                else
                    kvpParent.Value.Visible = true;
            }
        }

        protected void RegisterControlEvents()
        {
            foreach (Control control in this._Controls)
            {
                control.Validating += new System.ComponentModel.CancelEventHandler(welrevexControl_Validating);

                if (control is WelrevexCheckBox welrevexCheckbox)
                {
                    welrevexCheckbox.Click += new System.EventHandler(welrevexControl_Changed);
                    welrevexCheckbox.MouseDown += welrevexControl_Clicked;
                    welrevexCheckbox.MouseHover += welrevexControl_MouseHover;
                    welrevexCheckbox.MouseEnter += welrevexControl_MouseEnter;
                }
                else if (control is WelrevexComboBox welrevexCombobox)
                { 
                    welrevexCombobox.DropDownClosed += new System.EventHandler(welrevexControl_Changed);
                    welrevexCombobox.DropDown += new System.EventHandler(welrevexControl_Clicked);
                    welrevexCombobox.MouseHover += welrevexControl_MouseHover;
                    welrevexCombobox.MouseEnter += welrevexControl_MouseEnter;
                }
                else if (control is WelrevexRadioButton welrevexRadioButton)
                {
                    // A radio button from controls_Dict stands for its whole group. Every sibling
                    // radio button in the same parent gets the handlers, including untagged ones.
                    if(this.controls_Dict.ContainsValue(control))
                    {
                        foreach (Control sibling in control.Parent.Controls)
                        {
                            if (sibling is WelrevexRadioButton welrevexRadioButton2)
                            {
                                welrevexRadioButton2.Click += new System.EventHandler(welrevexControl_Changed);
                                welrevexRadioButton2.MouseDown += welrevexControl_Clicked;
                                welrevexRadioButton2.MouseHover += welrevexControl_MouseHover;
                                welrevexRadioButton2.MouseEnter += welrevexControl_MouseEnter;
                            }
                        }
                    }
                    else
                    {
                        // Radio buttons reaching here came from genericMap. AddGenericMapping
                        // registers each sibling individually, so each is wired on its own pass.
                        welrevexRadioButton.Click += new System.EventHandler(welrevexControl_Changed);
                        welrevexRadioButton.MouseDown += welrevexControl_Clicked;
                        welrevexRadioButton.MouseHover += welrevexControl_MouseHover;
                        welrevexRadioButton.MouseEnter += welrevexControl_MouseEnter;
                    }
                }
                    
                else if (control is WelrevexToggleButton welrevexToggleButton)
                {
                    welrevexToggleButton.Click += new System.EventHandler(welrevexControl_Changed);
                    welrevexToggleButton.MouseDown += welrevexControl_Clicked;
                    welrevexToggleButton.MouseHover += welrevexControl_MouseHover;
                    welrevexToggleButton.MouseEnter += welrevexControl_MouseEnter;
                }
                else if (control is WelrevexHTrackBar welrevexHTrackBar)
                {
                    welrevexHTrackBar.TrackBarScroll += new System.EventHandler(welrevexControl_Changed); 
                    welrevexHTrackBar.MouseDown += welrevexControl_Clicked;
                    welrevexHTrackBar.MouseHover += welrevexControl_MouseHover;
                    welrevexHTrackBar.MouseEnter += welrevexControl_MouseEnter;
                }
                else if (control is WelrevexButton welrevexButton)
                {
                    welrevexButton.Click += welrevexControl_Changed;
                    welrevexButton.MouseDown += welrevexControl_Clicked;
                    welrevexButton.MouseHover += welrevexControl_MouseHover;
                    welrevexButton.MouseEnter += welrevexControl_MouseEnter;
                }
                else if (control is WelrevexNumericUpDown welrevexNumericUpDown)
                {
                    welrevexNumericUpDown.ValueChanged += new System.EventHandler(welrevexControl_Changed);
                }
                else if (control is TextBox textBox)
                {
                    textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(welrevexControl_Changed);
                    textBox.MouseDown += welrevexControl_Clicked;
                    textBox.MouseHover += welrevexControl_MouseHover;
                    textBox.MouseEnter += welrevexControl_MouseEnter;
                }
            }

            foreach (TextBox textBox in this.textBox_Dict.Values)
            {
                textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBox_Enter);
                textBox.MouseClick += new System.Windows.Forms.MouseEventHandler(textBox_MouseClick);
                // A text box merged into controls_Dict got Validating and the mouse handlers in
                // the loop above.
                if (this._Controls.Contains(textBox))
                    continue;
                textBox.Validating += new System.ComponentModel.CancelEventHandler(welrevexControl_Validating);
                textBox.MouseDown += welrevexControl_Clicked;
                textBox.MouseHover += welrevexControl_MouseHover;
                textBox.MouseEnter += welrevexControl_MouseEnter;
            }
        }

        protected void AddGenericMapping(string bfName, Control control)
        {
            genericMap.Add(bfName, control);
        }

        protected void AddGenericMapping(string bfName, RegisterSpace registerSpace, Control control)
        {
            // Every radio button in the same parent is mapped to the bit field. Each one's
            // TabIndex then encodes its value.
            if (control is WelrevexRadioButton)
            {
                foreach (Control sibling in control.Parent.Controls)
                {
                    if (sibling is WelrevexRadioButton welrevexRadioButton)
                    {
                        genericMap.Add(bfName, registerSpace, welrevexRadioButton);
                    }
                }
            }
            else
            {
                genericMap.Add(bfName, registerSpace, control);
            }
        }

        protected void AddGenericMapping(string bfName, List<WelrevexRadioButton> controls)
        {
            foreach(WelrevexRadioButton welrevexRadioButton in controls)
            {
                genericMap.Add(bfName, welrevexRadioButton);
            }
        }

        protected void AddGenericMapping(string bfName, RegisterSpace registerSpace, List<WelrevexRadioButton> controls)
        {
            foreach (WelrevexRadioButton welrevexRadioButton in controls)
            {
                genericMap.Add(bfName, registerSpace, welrevexRadioButton);
            }
        }

        protected void AddCustomBitField(string bfName, RegisterSpace registerSpace, Action handler)
        {
            // Each (name, space) pair may be registered once. A duplicate makes Dictionary.Add
            // throw ArgumentException.
            customBitFieldHandlers.Add((bfName, registerSpace), handler);
        }

        protected void AddCustomControl(Control ctrl, Action handler)
        {
            // Each control may be registered once. A duplicate makes Dictionary.Add throw
            // ArgumentException.
            customControlHandlers.Add(ctrl, handler);
        }

        protected void Form_Shown(object sender, EventArgs e)
        {
            UpdateAllBitFields();
        }

        protected void Form_VisibleChanged(object sender, EventArgs e)
        {
            // On first display, both VisibleChanged and Shown refresh the controls.
            if (this.Visible)
            {
                UpdateAllBitFields();
            }
        }

        /// <summary>
        /// A close by the user, or by Close in code, only hides the form. Application exit and
        /// Windows shutdown close it.
        /// </summary>
        protected void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps this instance and its mappings alive. Showing it again refreshes
            // every control through VisibleChanged.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            this.Hide();
            e.Cancel = true;
        }

        protected void textBox_Enter(object sender, KeyPressEventArgs e)
        {
            // 13 is the carriage return sent by the Enter key.
            if (e.KeyChar == 13)
            {
                TextBox textBox = sender as TextBox;
                if (textBox != null)
                {
                    if (genericMap.Controls.Contains(textBox))
                    {
                        // The value written is only raised as an event, so the out value is
                        // discarded.
                        genericEventHandler(textBox, genericMap[textBox].bfName, out int tempValue, genericMap[textBox].registerSpace);
                    }

                    // The custom handler runs whether or not the generic map handled the box. Its
                    // return value is ignored.
                    customTextBoxHandler(sender);
                    TextBoxSelectHex(sender);
                    // Marking the key handled keeps the carriage return out of the text.
                    e.Handled = true;
                }
            }
        }

        protected void textBox_MouseClick(object sender, MouseEventArgs e)
        {
            TextBoxSelectHex(sender);
        }

        /// <summary>
        /// MaxLength is treated as the hex digit count without the 0x prefix. Text set in code is
        /// not limited by MaxLength. Example: MaxLength 3 rounds to 4 digits, so "0x001F" selects 4
        /// characters from index 2, "001F".
        /// </summary>
        private void TextBoxSelectHex(object comp)
        {
            TextBox textBox = (TextBox)comp;

            int val;
            if (textBox.MaxLength % 2 > 0) // If odd number of digits, account for leading 0.
                val = (textBox.MaxLength) + 1;
            else
                val = textBox.MaxLength;

            int i;
            if (textBox.Text.Contains("0x"))
                i = 2;
            else
                i = 0;

            int len = val;

            textBox.Select(i, len);
        }

        /// <summary>
        /// Warns the user when a locked control is clicked while the device is enabled.
        /// Can be overwritten if needed in child classes.
        /// </summary>
        protected virtual void welrevexControl_Clicked(object sender, EventArgs e)
        {
            // Global enable should only be null before the Evkit is connected, only check disabled mode if it has
            // been gathered from the devices
            if (EVKitGUI.GlobalEnableName is null)
                return;

            // An untagged control yields "", which is then passed to the restriction check.
            string bitFieldName = ((Control)sender).Tag?.ToString() ?? "";

            // A non-zero global enable means the device is running. Only then are locked fields
            // reported.
            if (EVKitGUI.DUTRegMap.BitFields[EVKitGUI.GlobalEnableName].Value != 0)
            {
                // The base check always returns false. The warning appears only if a derived form
                // overrides checkBitFieldHasRestrictions.
                if (checkBitFieldHasRestrictions(bitFieldName, EVKitGUI.GlobalEnableName))
                    if (!(sender is WelrevexRadioButton welrevexRadioButton && welrevexRadioButton.Checked))
                        MessageBox.Show("This control is locked. Disable the device to unlock.");
            }
        }

        /// <summary>
        /// Empty WelrevexControl_Validating event handler. 
        /// Can be overwritten if needed in child classes.
        /// </summary>
        protected virtual void welrevexControl_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles a value change of a mapped control and forwards it as a bit field change.
        /// Can be overwritten if needed in child classes.
        /// </summary>
        protected virtual void welrevexControl_Changed(object sender, EventArgs e)
        {
            // For text boxes only Enter (13) triggers a write. Other EventArgs types always pass.
            if (e is KeyPressEventArgs keyPressEvent && keyPressEvent.KeyChar != 13) //not Enter Key
                return;

            if (sender is Control control)
            {
                // Flag keeps the Tag-based path from running for a control already served by the
                // generic map or a custom control handler. If both of those are registered, the
                // generic one runs first, then the custom one.
                bool Flag = false;
                if (genericMap.Controls.Contains(control))
                {
                    genericEventHandler(control, genericMap[control].bfName, out int tempValue, genericMap[control].registerSpace);
                    Flag = true;
                }
                if (customControlHandlers.ContainsKey(control))
                {
                    customControlHandlers[control].Invoke();
                    Flag = true;
                }
                var bfName = (control.Tag ?? "").ToString();
                if (!Flag && controls_Dict.Keys.Contains(bfName))
                {
                    // A derived handler gets the first chance. If it returns false, the generic
                    // handler runs with the DUT space.
                    if (!customEventHandler(sender, bfName, out int data))
                    {
                        genericEventHandler(sender, bfName, out data);
                    }

                    // This runs only on the Tag-based path. data is 0 when neither handler
                    // recognised the sender.
                    handleControlDependencies(bfName, data);
                }
            }
        }

        protected virtual void welrevexControl_MouseHover(object sender, EventArgs e)
        {
            if (sender is WelrevexToggleButton || sender is WelrevexCheckBox || (sender is WelrevexRadioButton) || sender is WelrevexButton
                || sender is WelrevexComboBox || sender is WelrevexHTrackBar || sender is WelrevexCheckBox || sender is TextBox)
            {
                // Restricted controls get no bit-field tooltip. MouseEnter shows the "Restricted"
                // hint instead.
                if (sender is IRestrictable restrictable)
                    if (restrictable.Restricted)
                        return;

                string toolTipText = ((Control)sender).Tag?.ToString() ?? "";

                if (EVKitGUI.DUTRegMap.RenamedBitFields.ContainsKey(toolTipText))
                {
                    toolTipText = EVKitGUI.DUTRegMap.RenamedBitFields[toolTipText];
                }

                int flag = 0;
                // A tagged control shows its tag, or its renamed display name, directly. Only
                // untagged controls consult genericMap.
                if (toolTipText is "")
                {
                    //Try the new map
                    var (bfName, registerSpace) = genericMap[(Control)sender];
                    // Tooltips for non-DUT spaces are shown only in GUI test mode. Active is
                    // shared by every control using hint. It keeps this setting until the next
                    // hover over an untagged control.
                    hint.Active = (registerSpace == RegisterSpace.DUT) || EVKitGUI.GUITestMode;

                    // An empty name means there is no bit field to show, so no tooltip is set.
                    if (bfName == "")
                        return;

                    var spaceName = "";
                    // The DUT space gets no suffix.
                    switch (registerSpace)
                    {
                        case RegisterSpace.SWMaster:
                            spaceName = " [SW Manager]";
                            break;
                        case RegisterSpace.AUDINT:
                            spaceName = " [AUDINT]";
                            break;
                    }
                    toolTipText += bfName + spaceName + "\n";
                    flag++;
                    if (flag == 0)
                        return;
                }
                hint.ToolTipTitle = "Bit Field" + (flag > 1 ? "(s)" : "");
                this.hint.SetToolTip((Control)sender, toolTipText);
            }
        }

        private void welrevexControl_MouseEnter(object sender, EventArgs e)
        {
            if (sender is IRestrictable restrictable)
                if (restrictable.Restricted)
                    restrictedHint.SetToolTip((Control)sender, "Disable the device to change this parameter.");
        }

        /// <summary>
        /// Called to update the value of all the bit field controls on the form.
        /// </summary>
        public void UpdateAllBitFields()
        {
            foreach ((string bfName, RegisterSpace registerSpace) in BitFields)
            {
                UpdateBitField(bfName, registerSpace);
            }
        }

        /// <summary>
        /// Updates the controls bound to the given bit field from the register map.
        /// </summary>
        public virtual void UpdateBitField(string bfName, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            // Bit fields not mapped on this form are ignored silently.
            if (!BitFields.Contains((bfName, registerSpace)))
                return;

            int data;
            try
            {
                // A missing register space or bit-field name both end up as the same
                // ArgumentException.
                data = (int)EVKitGUI.RegMaps[registerSpace].BitFields[bfName].Value;
            }
            catch (KeyNotFoundException)
            {
                throw new ArgumentException("The bit field name, " + bfName + ", does not exist in the Bit Field Collection.");
            }

            bool handled = false;
            // Precedence: the generic map and the custom bit-field handler both run if both are
            // registered. The Tag-based path runs only when neither one matched.
            if (genericMap.BitFields.Contains((bfName, registerSpace)))
            {
                genericUpdateControl(bfName, data, genericMap[(bfName, registerSpace)]);
                handled = true;
            }
            if (customBitFieldHandlers.ContainsKey((bfName, registerSpace)))
            {
                customBitFieldHandlers[(bfName, registerSpace)].Invoke();
                handled = true;
            }
            // By the BitFields check above, reaching the fallback means bfName came from
            // controls_Dict. So the lookup inside genericUpdateControl finds it.
            if(!handled && !customUpdateControl(bfName, data))
            {
                genericUpdateControl(bfName, data, null);
            }

            // Dependencies are refreshed after every update, whichever path handled the value.
            handleControlDependencies(bfName, data);
        }

        public virtual bool UpdateMCLK(double frequency)
        {
            return false;
        }

        /// <summary>
        /// Used to control visibility of widgets, especially for Test Mode and Variants.
        /// </summary>
        public virtual void UpdateComponentVisibility(bool testModeActivated, string variant = null)
        {
            return;
        }

        /// <summary>
        /// Empty updateControl method. Should be overwritten for controls with custom updating code.
        /// Return true if bitfield is handled by this method and false if the base method needs to handle it.
        /// </summary>
        protected virtual bool customUpdateControl(string bfName, int value)
        {
            return false;
        }

        /// <summary>
        /// Empty customEventHandler method called for control event handling. 
        /// This function should be 
        /// overwritten for controls that need 
        /// custom event handling code.
        /// Returns true if sender argument was handled in this method and false if the base method 
        /// needs to handle it.
        /// </summary>
        protected virtual bool customEventHandler(object sender, string bfName, out int value)
        {
            value = 0;
            return false;
        }

        /// <summary>
        /// Empty handleControlDependencies method called to disable/enable dependent controls. 
        /// For example, a checkbox that changes visibility of other widgets.
        /// This method is to be overwritten for controls in their respective child classes.
        /// </summary>
        protected virtual void handleControlDependencies(string bfName, long data)
        {
            return;
        }

        /// <summary>
        /// Empty textbox handler method. This method is to be overwritten for textbox 
        /// controls that need custom textbox handling.
        /// Return true if textbox was handled and false if the base method needs to handle it.
        /// </summary>
        protected virtual bool customTextBoxHandler(object sender)
        {
            return false;
        }

        /// <summary>
        /// Empty checkBitFieldHasRestrictions method. To be overwritten in child classes.
        /// </summary>
        protected virtual bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            return false;
        }

        /// <summary>
        /// Creates the hash on all the controls of interest to keep track of the ones that
        /// need to be updated and to set the event when a change has occurred.
        /// </summary>
        protected void parseFormForControls()
        {
            // Only GroupBox and WelrevexGroupBox are searched recursively. A control inside any other
            // container, such as a Panel, is passed to parseControls as the container itself,
            // which ignores it.
            foreach (Control obj in this.Controls)
            {
                //evaluate the top groupbox's controls
                if (obj is GroupBox obj2)
                {
                    parseGroupBox(obj2.Controls);
                }
                else if (obj is WelrevexGroupBox)
                {
                    parseGroupBox(obj.Controls);
                }
                else  //if checkbox, trackbar, combobox, or radiobutton --no groupbox involved
                {
                    parseControls(obj);
                }
            }

            // Text boxes are merged last, so a non-text-box control that already holds the same
            // tag keeps its entry.
            foreach (var item in this.textBox_Dict)
            {
                if (!controls_Dict.ContainsKey(item.Key))
                    controls_Dict.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Recusive code to go through all the controls.
        /// </summary>
        private void parseGroupBox(Control.ControlCollection gbox)
        {
            foreach (Control obj in gbox)
            {
                if (obj is GroupBox obj2)
                {
                    this.parseGroupBox(obj2.Controls);
                }
                else if (obj is WelrevexGroupBox)
                {
                    this.parseGroupBox(obj.Controls);
                }
                else
                {
                    this.parseControls(obj);
                }
            }
        }

        /// <summary>
        /// This method parses each control in a group box for adding to the form's controls Dictionary.
        /// Used by the parseGroupBox method.
        /// </summary>
        private void parseControls(Control comp)
        {
            string tag;
            if (comp is WelrevexCheckBox)
            {
                if (((WelrevexCheckBox)comp).Tag == null || ((WelrevexCheckBox)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexCheckBox)comp).Tag.ToString();
            }
            else if (comp is WelrevexToggleButton)
            {
                if (((WelrevexToggleButton)comp).Tag == null || ((WelrevexToggleButton)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexToggleButton)comp).Tag.ToString();
            }
            else if (comp is WelrevexComboBox)
            {
                if (((WelrevexComboBox)comp).Tag == null || ((WelrevexComboBox)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexComboBox)comp).Tag.ToString();
            }
            else if (comp is WelrevexRadioButton)
            {
                if (((WelrevexRadioButton)comp).Tag == null || ((WelrevexRadioButton)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexRadioButton)comp).Tag.ToString();
            }
            else if (comp is WelrevexHTrackBar)
            {
                if (((WelrevexHTrackBar)comp).Tag == null || ((WelrevexHTrackBar)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexHTrackBar)comp).Tag.ToString();
            }
            else if (comp is WelrevexNumericUpDown welrevexNumericUpDown)
            {
                if (((WelrevexNumericUpDown)comp).Tag == null || ((WelrevexNumericUpDown)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexNumericUpDown)comp).Tag.ToString();
            }
            else if (comp is TextBox tb)
            {
                if (tb.ReadOnly)
                    return;
                if (tb.Tag == null || tb.Tag.ToString().Trim() == "")
                    return;
                tag = tb.Tag.ToString();
                // Text boxes go only into textBox_Dict here. Unlike other controls, a duplicate
                // tag makes Add throw ArgumentException. Read-only boxes are never mapped.
                textBox_Dict.Add(tag, tb); //adding here because the value is in hex, no popup box allowed.
                return;
            }
            else if (comp is WelrevexButton)
            {
                if (((WelrevexButton)comp).Tag == null || ((WelrevexButton)comp).Tag.ToString().Trim() == "")
                    return;
                tag = ((WelrevexButton)comp).Tag.ToString();
            }
            else
            {
                return;
            }

            // The first control found with a given tag wins, and later controls with the same tag
            // are ignored. For a radio group tagged on every button, only the first button is
            // stored. RegisterControlEvents then reaches the rest through its parent.
            if (!controls_Dict.ContainsKey(tag))
                controls_Dict.Add(tag, comp);
        }

        protected void parseDataGridView(DataGridView dgv, List<Tuple<int, int>> rowColExclusions = null)
        {
            for (int j = 0; j < dgv.ColumnCount; j++)
            {
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    if (rowColExclusions == null || !rowColExclusions.Any(x => x.Item1 == i && x.Item2 == j))
                    {
                        // The key is the row tag followed by the column tag. For example, row tag
                        // "A_" and column tag "EN" give "A_EN". Every such key maps to the same
                        // grid. Exclusions are (row, column) pairs. A null row or column Tag
                        // throws NullReferenceException.
                        var key = dgv.Rows[i].Tag.ToString() + dgv.Columns[j].Tag.ToString();
                        if (!controls_Dict.ContainsKey(key))
                            controls_Dict.Add(key, dgv);
                    }
                }
            }
        }

        protected void RaiseBitFieldChanged(string bfName, int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            BitFieldChanged?.Invoke(this, bfName, value, registerSpace);
        }

        protected bool RaiseRequestBitFieldRead(string bfName, out int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            // With no subscriber, the result is false and value is 0. With several subscribers,
            // only the last one's return value and out value are kept.
            if (RequestBitFieldRead != null)
                return RequestBitFieldRead(this, bfName, out value, registerSpace);
            value = 0;
            return false;
        }

        protected void RaiseMCLKChanged(double frequency)
        {
            MCLKChanged?.Invoke(this, frequency);
        }

        /// <summary>
        /// Called when a widget has changed a value in it. Return true if event was handled here and false otherwise.
        /// </summary>
        protected bool genericEventHandler(object sender, string bfName, out int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            if (sender is WelrevexCheckBox)
            {
                value = ((WelrevexCheckBox)sender).Checked ? 1 : 0;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            } 
            else if (sender is WelrevexToggleButton)
            {
                value = ((WelrevexToggleButton)sender).Checked ? 1 : 0;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is WelrevexComboBox)
            {
                // With no selection this raises -1.
                value = ((WelrevexComboBox)sender).SelectedIndex;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is WelrevexRadioButton radioButton)
            {
                // Only the checked button carries the value. Its TabIndex must equal the bit-field
                // value it stands for.
                if (radioButton.Checked) 
                {
                    value = ((WelrevexRadioButton)sender).TabIndex;
                    RaiseBitFieldChanged(bfName, value, registerSpace);
                } 
                else 
                {
                    value = 0;
                    return false;
                }
            }
            else if (sender is WelrevexHTrackBar)
            {
                value = ((WelrevexHTrackBar)sender).Value;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is TextBox tb)
            {
                try
                {
                    // Base-16 conversion accepts an optional 0x prefix. "FFFFFFFF" parses to -1.
                    // More than 8 hex digits throws OverflowException, refused like non-hex text.
                    value = Convert.ToInt32(tb.Text, 16);//hex format

                    RaiseBitFieldChanged(bfName, value, registerSpace);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                { 
                    MessageBox.Show("Only hex numbers allowed.");
                    value = 0;
                    return false;
                }
            } else if (sender is WelrevexNumericUpDown welrevexNumericUpDown) {
                value = welrevexNumericUpDown.Value;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else 
            {
                value = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Generic event handler for Combo Box selections that have an offset for the bit field value.
        /// </summary>
        protected void welrevexComboBoxEvent_Offset(object sender, int minValue, out int value)
        {
            WelrevexComboBox cbox = (WelrevexComboBox)sender;
            string bfName = ((Control)sender).Tag.ToString();
            // Example: minValue 2 and index 0 give 2.
            value = cbox.SelectedIndex + minValue;
            
            RaiseBitFieldChanged(bfName, value);
        }

        /// <summary>
        /// Generic event handler to skip over a sequence of values from the Combo Box selections.
        /// vSkipRange in the format {xx, yy} where xx is the first index of the set to skip and yy is the last index to skip.
        /// </summary>
        protected void welrevexComboBoxEvent_SkipSeqValues(object sender, int[] vSkipRange, out int value)
        {
            WelrevexComboBox cbox = (WelrevexComboBox)sender;
            string bfName = ((Control)sender).Tag.ToString();

            // Example: skip range {3, 5}. Indexes 0 to 2 give 0 to 2, and index 3 gives 6.
            if (cbox.SelectedIndex > vSkipRange[0]-1)
                value = cbox.SelectedIndex + (vSkipRange[1] - vSkipRange[0] + 1);
            else
                value = cbox.SelectedIndex;

            RaiseBitFieldChanged(bfName, value);
        }

        /// <summary>
        /// Generic event handler to skip over a sequence of values from the Combo Box selections and offset the resulting bit field value.
        /// vSkipRange in the format {xx, yy} where xx is the first index of the set to skip and yy is the last index to skip.
        /// </summary>
        protected void welrevexComboBoxEvent_Offset_SkipSeqValues(object sender, int minValue, int[] vSkipRange, out int value)
        {
            WelrevexComboBox cbox = (WelrevexComboBox)sender;
            string bfName = ((Control)sender).Tag.ToString();

            // Example: minValue 1 and skip range {4, 5}. Indexes 0 to 2 give 1 to 3, and index 3
            // gives 3 + 2 + 1 = 6.
            if (cbox.SelectedIndex > vSkipRange[0]-1-minValue)
                value = cbox.SelectedIndex + (vSkipRange[1] - vSkipRange[0] + 1) + minValue;
            else
                value = cbox.SelectedIndex + minValue;

            RaiseBitFieldChanged(bfName, value);
        }

        /// <summary>
        /// Generic event handler for Combo Box selections that have a factor for the bit field value.
        /// </summary>
        protected void welrevexComboBoxEvent_Factor(object sender, int factor, out int value)
        {
            WelrevexComboBox cbox = (WelrevexComboBox)sender;
            string bfName = ((Control)sender).Tag.ToString();
            // Example: factor 4 and index 3 give 12.
            value = cbox.SelectedIndex * factor;
            
            RaiseBitFieldChanged(bfName, value);
        }

        /// <summary>
        /// Generic event handler for Track Bar selections to invert the reported value.
        /// </summary>
        protected void welrevexTrackBarHEvent_Invert(object sender, out int value)
        {
            WelrevexHTrackBar trackbar = (WelrevexHTrackBar)sender;
            string bfName = ((Control)sender).Tag.ToString();
            // Example: Maximum 15 and Value 5 give 10.
            value = trackbar.Maximum - trackbar.Value;
            
            RaiseBitFieldChanged(bfName, value);
        }

        /// <summary>
        /// Generic updateControl method. This will update the following controls with the value given in the following ways:
        /// Checkbox: Checked if value = 1
        /// ComboBox: SelectItemIndex = value
        /// RadioButton: Checked = True if comp.TabIndex = value
        /// TextBox: Text = Format(Hex, value)
        /// TrackBarH: Value = value
        /// NumericUpDown: Value = value
        /// </summary>
        protected bool genericUpdateControl(string bfName, int value, Control comp = null)
        {
            // With no control given, the tag lookup throws KeyNotFoundException for an unknown
            // name.
            if (comp == null)
                comp = controls_Dict[bfName];

            if (comp is WelrevexCheckBox welrevexCheckbox)
            {
                ((WelrevexCheckBox)welrevexCheckbox).Checked = (value == 1) ? true : false;
            }
            else if (comp is WelrevexToggleButton welrevexToggleButton)
            {
                ((WelrevexToggleButton)welrevexToggleButton).Checked = (value == 1) ? true : false;
            }
            else if (comp is WelrevexComboBox)
            {
                var comboBox = (WelrevexComboBox)comp;

                // A value past the last item clears the selection, for example value 4 with 4
                // items. The ComboBox setter throws ArgumentOutOfRangeException for values below
                // -1.
                if (comboBox.Items.Count <= value)
                    value = -1;
                   
                ((WelrevexComboBox)comp).SelectedIndex = value;
            }
            else if (comp is WelrevexRadioButton radioButton)
            {
                // Buttons before the match are unchecked and the loop stops at the match. If no
                // TabIndex matches, every button in the group is unchecked.
                foreach (Control sibling in radioButton.Parent.Controls)
                {
                    if(sibling is WelrevexRadioButton aRadioButton)
                    {
                        if (aRadioButton.TabIndex == value)
                        {
                            aRadioButton.Checked = true;
                            break;
                        }
                        else
                            aRadioButton.Checked = false;
                    }
                }
            }
            else if (comp is WelrevexHTrackBar)
            {
                ((WelrevexHTrackBar)comp).Value = value;
            }
            else if (comp is TextBox textBox)
            {
                int maxLen;
                // An odd MaxLength rounds up to an even digit count. Example: MaxLength 3 with
                // value 0x1F gives "0x001F".
                if (textBox.MaxLength % 2 > 0) // If odd number of digits, account for leading 0.
                    maxLen = (textBox.MaxLength) + 1;
                else
                    maxLen = textBox.MaxLength;

                // The width is a minimum only: X2 of 0x1234 still gives "0x1234". A negative value
                // prints as 32-bit two's complement. The default MaxLength of 32767 rounds to
                // 32768 and falls to the default case, which uses as few digits as needed.
                switch (maxLen)
                {
                    case 2:
                        textBox.Text = "0x" + value.ToString("X2");
                        break;
                    case 4:
                        textBox.Text = "0x" + value.ToString("X4");
                        break;
                    case 6:
                        textBox.Text = "0x" + value.ToString("X6");
                        break;
                    case 8:
                        textBox.Text = "0x" + value.ToString("X8");
                        break;
                    case 10:
                        textBox.Text = "0x" + value.ToString("X10");
                        break;
                    case 12:
                        textBox.Text = "0x" + value.ToString("X12");
                        break;
                    case 14:
                        textBox.Text = "0x" + value.ToString("X14");
                        break;
                    case 16:
                        textBox.Text = "0x" + value.ToString("X16");
                        break;
                    default:
                        textBox.Text = "0x" + value.ToString("X");
                        break;
                }
            }
            else if (comp is WelrevexNumericUpDown welrevexNumericUpDown)
            {
                ((WelrevexNumericUpDown)comp).Value = value;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values below a 
        /// minimum value that map to a DX_REG value out of order with the rest of 
        ///  the values in the combo box by setting it to index with the out of order DX_META value.
        /// </summary>
        protected void updateWelrevexCombobBox_MinValue_DuplicateIndex(object comp, int value, int minValue, int index)
        {
            // Example: minValue 2 and index 5. Values up to and including 2 select 5, and value 3
            // selects 1.
            if (value <= minValue)
            {
                ((WelrevexComboBox)comp).SelectedIndex = index;
            }
            else
            {
                ((WelrevexComboBox)comp).SelectedIndex = (value - minValue);
            }
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values above a 
        /// maximum value that map to a DX_REG value out of order with the rest of the values in the 
        /// combo box by setting it to index with the out of order DX_REG value.
        /// </summary>
        protected void updateWelrevexCombobBox_MaxValue_DuplicateIndex(object comp, int value, int maxValue, int index)
        {
            // Values at or above maxValue select the given index. Lower values select their own
            // index.
            if (value >= maxValue)
            {
                ((WelrevexComboBox)comp).SelectedIndex = index;
            }
            else
            {
                ((WelrevexComboBox)comp).SelectedIndex = value; //NO OFFSET! This is what separates this from the MinValue method
            }
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values above a 
        /// maximum value by clearing the selected index.
        /// </summary>
        protected void updateWelrevexComboBox_MaxValue_ClearSel(object comp, int value, int maxValue)
        {
            if (value > maxValue)
            {
                ((WelrevexComboBox)comp).SelectedIndex = -1;
            }
            else
            {
                ((WelrevexComboBox)comp).SelectedIndex = value;
            }
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values below a 
        /// minVal value by clearing the selected index.
        /// </summary>
        protected void updateWelrevexComboBox_MinValue_ClearSel(object comp, int value, int minValue)
        {
            // Values equal to minValue clear the selection too. Higher values are used as the
            // index unchanged.
            if (value <= minValue)
            {
                ((WelrevexComboBox)comp).SelectedIndex = -1;
            }
            else
            {
                ((WelrevexComboBox)comp).SelectedIndex = value;
            }
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values that 
        /// need an offset to map to a DX_REG value.
        /// </summary>
        protected void updateWelrevexComboBox_Offset(object comp, int value, int minValue)
        {
            ((WelrevexComboBox)comp).SelectedIndex = value - minValue;
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values that 
        /// need to skip over over a sequence of indexes in the combo box to map to a 
        /// DX_REG value; clear the selected index if value falls within range.
        /// </summary>
        protected void updateWelrevexComboBox_ValueRange_ClearSel(object comp, int value, int[] vRange)
        {
            // This is the inverse of the skip handler. With range {3, 5}, value 6 selects index 3,
            // and values 3 to 5 clear the selection.
            if (value >= vRange[0] && value <= vRange[1])
            {
                ((WelrevexComboBox)comp).SelectedIndex = -1;
            }
            else if (value > vRange[1])
            {
                ((WelrevexComboBox)comp).SelectedIndex = value - (vRange[1] - vRange[0] + 1);
            }
            else
            {
                ((WelrevexComboBox)comp).SelectedIndex = value;
            }
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values both lower
        /// than a min value and greater than a max value.
        /// </summary>
        protected void updateWelrevexComboBox_Offset_MaxValue_ClearSel(object comp, int value, int minValue, int maxValue)
        {
            // Example: min 2 and max 9. Value 5 selects index 3, and values 1 and 10 clear the
            // selection.
            if (value > maxValue)
            {
                ((WelrevexComboBox)comp).SelectedIndex = -1;
            }
            else if (value < minValue)
            {
                ((WelrevexComboBox)comp).SelectedIndex = -1;
            }
            else
            {
                ((WelrevexComboBox)comp).SelectedIndex = value - minValue;
            }
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values that are
        /// equal to an integer factor of the index value (e.g. DX_REG = 2x Index).
        /// </summary>
        protected void updateWelrevexComboBox_Factor(object comp, int value, int factor)
        {
            // Only even factors apply. With factor 1 or 3, the current selection is left as it
            // was.
            if (factor % 2 > 0)
                return; //odd factors are not handled

            ((WelrevexComboBox)comp).SelectedIndex = (value / factor);
        }

        /// <summary>
        /// updateControl method for ComboBox switches that handle bit field values less than 
        /// min value, greater than max value, or within a range of value.
        /// </summary>
        protected void updateWelrevexComboBox_Offset_MaxValue_ClearSel_ValueRange_ClearSel(object comp, int value, int minValue, int maxValue, int[] vRange)
        {
            // Example: min 1, max 10, range {4, 5}. Value 7 selects 7 - 2 - 1 = 4, value 3 selects
            // 2, and value 0 clears the selection.
            if (value >= vRange[0] && value <= vRange[1])
            {
                ((WelrevexComboBox)comp).SelectedIndex = -1; //value falls in skip range
            }
            else if (value > vRange[1])
            {
                if (value > maxValue)
                {
                    ((WelrevexComboBox)comp).SelectedIndex = -1; //value falls above act range
                }
                else
                {
                    ((WelrevexComboBox)comp).SelectedIndex = value - (vRange[1] - vRange[0] + 1) - minValue;
                }
            }
            else
            {
                if (value < minValue)
                {
                    ((WelrevexComboBox)comp).SelectedIndex = -1; //value falls below act range
                }
                else
                {
                    ((WelrevexComboBox)comp).SelectedIndex = value - minValue;
                }
            }
        }

        /// <summary>
        /// updateControl method for Track Bar widgets that handle bit field values above a 
        /// maximum value by clearing the selection.
        /// </summary>
        protected void updateWelrevexTrackBar_MaxValue_ClearSel(object comp, int value, int maxValue)
        {
            // An out-of-range value parks the thumb at Maximum and hides the ticks to mark it.
            if (value > maxValue)
            {
                ((WelrevexHTrackBar)comp).Value = ((WelrevexHTrackBar)comp).Maximum;
                ((WelrevexHTrackBar)comp).TicksVisible = false;
            }
            else
            {
                ((WelrevexHTrackBar)comp).Value = value;
                ((WelrevexHTrackBar)comp).TicksVisible = true;
            }
        }

        /// <summary>
        /// updateControl method for inverted Track Bar widgets that handle bit field values above a 
        /// maximum value by clearing the selection.
        /// </summary>
        protected void updateWelrevexTrackBarInv_MaxValue_ClearSel(object comp, int value, int maxValue)
        {
            // Inverted bar: an out-of-range value parks the thumb at Minimum, the end that stands
            // for the largest value.
            if (value > maxValue)
            {
                ((WelrevexHTrackBar)comp).Value = ((WelrevexHTrackBar)comp).Minimum;
                ((WelrevexHTrackBar)comp).TicksVisible = false;
            }
            else
            {
                ((WelrevexHTrackBar)comp).Value = ((WelrevexHTrackBar)comp).Maximum - value;
                ((WelrevexHTrackBar)comp).TicksVisible = true;
            }
        }        

        /// <summary>
        /// updateControl method for Numeric Up Down widget that handles bit field values that need a factor applied to 
        /// to it to display a meaningful value to the user.  Float conversion is in anticipation of abstracting to 
        /// the block form if needed.     
        /// </summary>
        protected void updateWelrevexNumericUpDown_Float_Factor(object comp, int value, double factor)
        {
            ((WelrevexNumericUpDown)comp).ValueFloat = value * factor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-owned code. It wires Closing, Shown and VisibleChanged, so every derived form
        /// inherits hide-on-close and the refresh on show.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BlockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(471, 317);
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlockForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.VisibleChanged += new System.EventHandler(this.Form_VisibleChanged);
            this.ResumeLayout(false);

        }
    }
}
