namespace MAX98363
{
    partial class SWInterfaceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxWordLen = new System.Windows.Forms.TextBox();
            this.labelWordLen = new System.Windows.Forms.Label();
            this.labelSampleInt = new System.Windows.Forms.Label();
            this.textBoxSampleInt = new System.Windows.Forms.TextBox();
            this.labelOffset = new System.Windows.Forms.Label();
            this.textBoxOffset = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.welrevexComboBoxHSTOP = new WelrevexStyle.WelrevexComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.welrevexComboBoxHSTART = new WelrevexStyle.WelrevexComboBox();
            this.welrevexGroupBoxDataPort = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexGroupBox1 = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexRadioButtonChSel1 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonChSel0 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexButtonHardReset = new WelrevexStyle.WelrevexButton();
            this.welrevexGroupBoxDataPort.SuspendLayout();
            this.welrevexGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxWordLen
            // 
            this.textBoxWordLen.Location = new System.Drawing.Point(11, 59);
            this.textBoxWordLen.Name = "textBoxWordLen";
            this.textBoxWordLen.Size = new System.Drawing.Size(100, 25);
            this.textBoxWordLen.TabIndex = 7;
            this.textBoxWordLen.Tag = "";
            // 
            // labelWordLen
            // 
            this.labelWordLen.AutoSize = true;
            this.labelWordLen.Location = new System.Drawing.Point(8, 39);
            this.labelWordLen.Name = "labelWordLen";
            this.labelWordLen.Size = new System.Drawing.Size(92, 17);
            this.labelWordLen.TabIndex = 8;
            this.labelWordLen.Text = "Word Length";
            // 
            // labelSampleInt
            // 
            this.labelSampleInt.AutoSize = true;
            this.labelSampleInt.Location = new System.Drawing.Point(155, 40);
            this.labelSampleInt.Name = "labelSampleInt";
            this.labelSampleInt.Size = new System.Drawing.Size(108, 17);
            this.labelSampleInt.TabIndex = 12;
            this.labelSampleInt.Text = "Sample Interval";
            // 
            // textBoxSampleInt
            // 
            this.textBoxSampleInt.Location = new System.Drawing.Point(155, 60);
            this.textBoxSampleInt.Name = "textBoxSampleInt";
            this.textBoxSampleInt.ReadOnly = true;
            this.textBoxSampleInt.Size = new System.Drawing.Size(100, 25);
            this.textBoxSampleInt.TabIndex = 11;
            this.textBoxSampleInt.Tag = "";
            // 
            // labelOffset
            // 
            this.labelOffset.AutoSize = true;
            this.labelOffset.Location = new System.Drawing.Point(315, 39);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new System.Drawing.Size(48, 17);
            this.labelOffset.TabIndex = 14;
            this.labelOffset.Text = "Offset";
            // 
            // textBoxOffset
            // 
            this.textBoxOffset.Location = new System.Drawing.Point(318, 59);
            this.textBoxOffset.Name = "textBoxOffset";
            this.textBoxOffset.Size = new System.Drawing.Size(100, 25);
            this.textBoxOffset.TabIndex = 13;
            this.textBoxOffset.Tag = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(105, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 17);
            this.label7.TabIndex = 33;
            this.label7.Text = "HStop";
            // 
            // welrevexComboBoxHSTOP
            // 
            this.welrevexComboBoxHSTOP.BackColor = System.Drawing.Color.White;
            this.welrevexComboBoxHSTOP.DropDownHeight = 200;
            this.welrevexComboBoxHSTOP.DropDownWidth = 49;
            this.welrevexComboBoxHSTOP.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.welrevexComboBoxHSTOP.Location = new System.Drawing.Point(105, 124);
            this.welrevexComboBoxHSTOP.Name = "welrevexComboBoxHSTOP";
            this.welrevexComboBoxHSTOP.Size = new System.Drawing.Size(49, 21);
            this.welrevexComboBoxHSTOP.TabIndex = 32;
            this.welrevexComboBoxHSTOP.Tag = "";
            this.welrevexComboBoxHSTOP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.welrevexComboBoxHSTOP.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 17);
            this.label8.TabIndex = 31;
            this.label8.Text = "HStart";
            // 
            // welrevexComboBoxHSTART
            // 
            this.welrevexComboBoxHSTART.BackColor = System.Drawing.Color.White;
            this.welrevexComboBoxHSTART.DropDownHeight = 200;
            this.welrevexComboBoxHSTART.DropDownWidth = 49;
            this.welrevexComboBoxHSTART.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.welrevexComboBoxHSTART.Location = new System.Drawing.Point(11, 124);
            this.welrevexComboBoxHSTART.Name = "welrevexComboBoxHSTART";
            this.welrevexComboBoxHSTART.Size = new System.Drawing.Size(49, 21);
            this.welrevexComboBoxHSTART.TabIndex = 30;
            this.welrevexComboBoxHSTART.Tag = "";
            this.welrevexComboBoxHSTART.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.welrevexComboBoxHSTART.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // welrevexGroupBoxDataPort
            // 
            this.welrevexGroupBoxDataPort.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxDataPort.Controls.Add(this.welrevexGroupBox1);
            this.welrevexGroupBoxDataPort.Controls.Add(this.labelWordLen);
            this.welrevexGroupBoxDataPort.Controls.Add(this.textBoxWordLen);
            this.welrevexGroupBoxDataPort.Controls.Add(this.textBoxSampleInt);
            this.welrevexGroupBoxDataPort.Controls.Add(this.label7);
            this.welrevexGroupBoxDataPort.Controls.Add(this.labelSampleInt);
            this.welrevexGroupBoxDataPort.Controls.Add(this.welrevexComboBoxHSTOP);
            this.welrevexGroupBoxDataPort.Controls.Add(this.textBoxOffset);
            this.welrevexGroupBoxDataPort.Controls.Add(this.label8);
            this.welrevexGroupBoxDataPort.Controls.Add(this.labelOffset);
            this.welrevexGroupBoxDataPort.Controls.Add(this.welrevexComboBoxHSTART);
            this.welrevexGroupBoxDataPort.Location = new System.Drawing.Point(13, 41);
            this.welrevexGroupBoxDataPort.Name = "welrevexGroupBoxDataPort";
            this.welrevexGroupBoxDataPort.Size = new System.Drawing.Size(583, 188);
            this.welrevexGroupBoxDataPort.TabIndex = 18;
            this.welrevexGroupBoxDataPort.TabStop = false;
            this.welrevexGroupBoxDataPort.Text = " Data Port Settings";
            // 
            // welrevexGroupBox1
            // 
            this.welrevexGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBox1.Controls.Add(this.welrevexRadioButtonChSel1);
            this.welrevexGroupBox1.Controls.Add(this.welrevexRadioButtonChSel0);
            this.welrevexGroupBox1.Location = new System.Drawing.Point(318, 90);
            this.welrevexGroupBox1.Name = "welrevexGroupBox1";
            this.welrevexGroupBox1.Size = new System.Drawing.Size(200, 85);
            this.welrevexGroupBox1.TabIndex = 35;
            this.welrevexGroupBox1.TabStop = false;
            this.welrevexGroupBox1.Text = "Channel Select";
            // 
            // welrevexRadioButtonChSel1
            // 
            this.welrevexRadioButtonChSel1.AutoSize = true;
            this.welrevexRadioButtonChSel1.Location = new System.Drawing.Point(12, 57);
            this.welrevexRadioButtonChSel1.Name = "welrevexRadioButtonChSel1";
            this.welrevexRadioButtonChSel1.Size = new System.Drawing.Size(170, 21);
            this.welrevexRadioButtonChSel1.TabIndex = 35;
            this.welrevexRadioButtonChSel1.TabStop = true;
            this.welrevexRadioButtonChSel1.Text = "Ch 2 (Right, Offset = )";
            this.welrevexRadioButtonChSel1.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonChSel0
            // 
            this.welrevexRadioButtonChSel0.AutoSize = true;
            this.welrevexRadioButtonChSel0.Location = new System.Drawing.Point(12, 34);
            this.welrevexRadioButtonChSel0.Name = "welrevexRadioButtonChSel0";
            this.welrevexRadioButtonChSel0.Size = new System.Drawing.Size(168, 21);
            this.welrevexRadioButtonChSel0.TabIndex = 34;
            this.welrevexRadioButtonChSel0.TabStop = true;
            this.welrevexRadioButtonChSel0.Text = "Ch 1 (Left, Offset = 0)";
            this.welrevexRadioButtonChSel0.UseVisualStyleBackColor = true;
            // 
            // welrevexButtonHardReset
            // 
            this.welrevexButtonHardReset.Location = new System.Drawing.Point(468, 12);
            this.welrevexButtonHardReset.Name = "welrevexButtonHardReset";
            this.welrevexButtonHardReset.Size = new System.Drawing.Size(127, 23);
            this.welrevexButtonHardReset.TabIndex = 19;
            this.welrevexButtonHardReset.Tag = "ForceReset";
            this.welrevexButtonHardReset.Text = "Hard Reset";
            this.welrevexButtonHardReset.UseVisualStyleBackColor = true;
            // 
            // SWInterfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(608, 241);
            this.Controls.Add(this.welrevexButtonHardReset);
            this.Controls.Add(this.welrevexGroupBoxDataPort);
            this.Name = "SWInterfaceForm";
            this.Text = "SoundWire Interface";
            this.welrevexGroupBoxDataPort.ResumeLayout(false);
            this.welrevexGroupBoxDataPort.PerformLayout();
            this.welrevexGroupBox1.ResumeLayout(false);
            this.welrevexGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox textBoxWordLen;
        private System.Windows.Forms.Label labelWordLen;
        private System.Windows.Forms.Label labelSampleInt;
        private System.Windows.Forms.TextBox textBoxSampleInt;
        private System.Windows.Forms.Label labelOffset;
        private System.Windows.Forms.TextBox textBoxOffset;
        private System.Windows.Forms.Label label7;
        private WelrevexStyle.WelrevexComboBox welrevexComboBoxHSTOP;
        private System.Windows.Forms.Label label8;
        private WelrevexStyle.WelrevexComboBox welrevexComboBoxHSTART;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxDataPort;
        private WelrevexStyle.WelrevexButton welrevexButtonHardReset;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBox1;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonChSel1;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonChSel0;
    }
}
