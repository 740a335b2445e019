namespace MAX98363
{
    partial class SWMstrForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SWMstrForm));
            this.welrevexGroupBoxClockScalingFrequency = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexRadioButtonClockScale3 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonClockScale2 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonClockScale1 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonClockScale0 = new WelrevexStyle.WelrevexRadioButton();
            this.textBoxWordLength = new System.Windows.Forms.TextBox();
            this.labelWordLen = new System.Windows.Forms.Label();
            this.welrevexGroupBox2 = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexRadioButtonBLCLKDir1 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonBLCLKDir0 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexToggleButtonEN = new WelrevexStyle.WelrevexToggleButton();
            this.welrevexGroupBox3 = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexRadioButtonSyncEdge1 = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonSyncEdge0 = new WelrevexStyle.WelrevexRadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.welrevexComboBoxHSTOP = new WelrevexStyle.WelrevexComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.welrevexComboBoxHSTART = new WelrevexStyle.WelrevexComboBox();
            this.welrevexGroupBoxSWBusSettings = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexButtonDisClk = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonSWReset = new WelrevexStyle.WelrevexButton();
            this.labelSWCLKFreq = new System.Windows.Forms.Label();
            this.textBoxSWCLKFreq = new System.Windows.Forms.TextBox();
            this.welrevexGroupBoxI2SHeaderSettings = new WelrevexStyle.WelrevexGroupBox();
            this.textBoxBCLKFreq = new System.Windows.Forms.TextBox();
            this.welrevexComboBoxLRCLKFreq = new WelrevexStyle.WelrevexComboBox();
            this.labelBLCKFrequency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelChannelBitDepth = new System.Windows.Forms.Label();
            this.textBoxChBitDepth = new System.Windows.Forms.TextBox();
            this.labelMCLKFreq = new System.Windows.Forms.Label();
            this.welrevexGroupBoxAudSrc = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexRadioButtonSourceUSB = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonSourceI2S = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexGroupBoxSWDataSettings = new WelrevexStyle.WelrevexGroupBox();
            this.textBoxSampInt = new System.Windows.Forms.TextBox();
            this.labelSampInt = new System.Windows.Forms.Label();
            this.welrevexCheckBoxCH2En = new WelrevexStyle.WelrevexCheckBox();
            this.welrevexCheckBoxCH1En = new WelrevexStyle.WelrevexCheckBox();
            this.welrevexComboBoxMCLKFreq = new WelrevexStyle.WelrevexComboBox();
            this.richTextBoxBWWarning = new System.Windows.Forms.RichTextBox();
            this.richTextBoxNonIntegerSampInt = new System.Windows.Forms.RichTextBox();
            this.dataGridViewSWFrame = new System.Windows.Forms.DataGridView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.welrevexGroupBox1 = new WelrevexStyle.WelrevexGroupBox();
            this.richTextBoxInvalidSR = new System.Windows.Forms.RichTextBox();
            this.welrevexGroupBoxClockScalingFrequency.SuspendLayout();
            this.welrevexGroupBox2.SuspendLayout();
            this.welrevexGroupBox3.SuspendLayout();
            this.welrevexGroupBoxSWBusSettings.SuspendLayout();
            this.welrevexGroupBoxI2SHeaderSettings.SuspendLayout();
            this.welrevexGroupBoxAudSrc.SuspendLayout();
            this.welrevexGroupBoxSWDataSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSWFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.welrevexGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // welrevexGroupBoxClockScalingFrequency
            // 
            this.welrevexGroupBoxClockScalingFrequency.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxClockScalingFrequency.Controls.Add(this.welrevexRadioButtonClockScale3);
            this.welrevexGroupBoxClockScalingFrequency.Controls.Add(this.welrevexRadioButtonClockScale2);
            this.welrevexGroupBoxClockScalingFrequency.Controls.Add(this.welrevexRadioButtonClockScale1);
            this.welrevexGroupBoxClockScalingFrequency.Controls.Add(this.welrevexRadioButtonClockScale0);
            this.welrevexGroupBoxClockScalingFrequency.Location = new System.Drawing.Point(11, 35);
            this.welrevexGroupBoxClockScalingFrequency.Name = "welrevexGroupBoxClockScalingFrequency";
            this.welrevexGroupBoxClockScalingFrequency.Size = new System.Drawing.Size(187, 62);
            this.welrevexGroupBoxClockScalingFrequency.TabIndex = 2;
            this.welrevexGroupBoxClockScalingFrequency.TabStop = false;
            this.welrevexGroupBoxClockScalingFrequency.Text = "Clock Scaling Divider";
            // 
            // welrevexRadioButtonClockScale3
            // 
            this.welrevexRadioButtonClockScale3.AutoSize = true;
            this.welrevexRadioButtonClockScale3.Location = new System.Drawing.Point(138, 34);
            this.welrevexRadioButtonClockScale3.Name = "welrevexRadioButtonClockScale3";
            this.welrevexRadioButtonClockScale3.Size = new System.Drawing.Size(42, 21);
            this.welrevexRadioButtonClockScale3.TabIndex = 3;
            this.welrevexRadioButtonClockScale3.TabStop = true;
            this.welrevexRadioButtonClockScale3.Tag = "";
            this.welrevexRadioButtonClockScale3.Text = "16";
            this.welrevexRadioButtonClockScale3.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonClockScale2
            // 
            this.welrevexRadioButtonClockScale2.AutoSize = true;
            this.welrevexRadioButtonClockScale2.Location = new System.Drawing.Point(94, 34);
            this.welrevexRadioButtonClockScale2.Name = "welrevexRadioButtonClockScale2";
            this.welrevexRadioButtonClockScale2.Size = new System.Drawing.Size(34, 21);
            this.welrevexRadioButtonClockScale2.TabIndex = 2;
            this.welrevexRadioButtonClockScale2.TabStop = true;
            this.welrevexRadioButtonClockScale2.Tag = "";
            this.welrevexRadioButtonClockScale2.Text = "8";
            this.welrevexRadioButtonClockScale2.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonClockScale1
            // 
            this.welrevexRadioButtonClockScale1.AutoSize = true;
            this.welrevexRadioButtonClockScale1.Location = new System.Drawing.Point(50, 34);
            this.welrevexRadioButtonClockScale1.Name = "welrevexRadioButtonClockScale1";
            this.welrevexRadioButtonClockScale1.Size = new System.Drawing.Size(34, 21);
            this.welrevexRadioButtonClockScale1.TabIndex = 1;
            this.welrevexRadioButtonClockScale1.TabStop = true;
            this.welrevexRadioButtonClockScale1.Tag = "";
            this.welrevexRadioButtonClockScale1.Text = "4";
            this.welrevexRadioButtonClockScale1.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonClockScale0
            // 
            this.welrevexRadioButtonClockScale0.AutoSize = true;
            this.welrevexRadioButtonClockScale0.Location = new System.Drawing.Point(6, 34);
            this.welrevexRadioButtonClockScale0.Name = "welrevexRadioButtonClockScale0";
            this.welrevexRadioButtonClockScale0.Size = new System.Drawing.Size(34, 21);
            this.welrevexRadioButtonClockScale0.TabIndex = 0;
            this.welrevexRadioButtonClockScale0.TabStop = true;
            this.welrevexRadioButtonClockScale0.Tag = "";
            this.welrevexRadioButtonClockScale0.Text = "2";
            this.welrevexRadioButtonClockScale0.UseVisualStyleBackColor = true;
            // 
            // textBoxWordLength
            // 
            this.textBoxWordLength.Location = new System.Drawing.Point(17, 123);
            this.textBoxWordLength.Name = "textBoxWordLength";
            this.textBoxWordLength.Size = new System.Drawing.Size(100, 25);
            this.textBoxWordLength.TabIndex = 7;
            this.textBoxWordLength.Tag = "";
            // 
            // labelWordLen
            // 
            this.labelWordLen.AutoSize = true;
            this.labelWordLen.Location = new System.Drawing.Point(14, 103);
            this.labelWordLen.Name = "labelWordLen";
            this.labelWordLen.Size = new System.Drawing.Size(92, 17);
            this.labelWordLen.TabIndex = 8;
            this.labelWordLen.Text = "Word Length";
            // 
            // welrevexGroupBox2
            // 
            this.welrevexGroupBox2.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBox2.Controls.Add(this.welrevexRadioButtonBLCLKDir1);
            this.welrevexGroupBox2.Controls.Add(this.welrevexRadioButtonBLCLKDir0);
            this.welrevexGroupBox2.Location = new System.Drawing.Point(181, 31);
            this.welrevexGroupBox2.Name = "welrevexGroupBox2";
            this.welrevexGroupBox2.Size = new System.Drawing.Size(168, 62);
            this.welrevexGroupBox2.TabIndex = 16;
            this.welrevexGroupBox2.TabStop = false;
            this.welrevexGroupBox2.Text = "BCLK/LRCLK Direction";
            // 
            // welrevexRadioButtonBLCLKDir1
            // 
            this.welrevexRadioButtonBLCLKDir1.AutoSize = true;
            this.welrevexRadioButtonBLCLKDir1.Location = new System.Drawing.Point(73, 32);
            this.welrevexRadioButtonBLCLKDir1.Name = "welrevexRadioButtonBLCLKDir1";
            this.welrevexRadioButtonBLCLKDir1.Size = new System.Drawing.Size(50, 21);
            this.welrevexRadioButtonBLCLKDir1.TabIndex = 1;
            this.welrevexRadioButtonBLCLKDir1.TabStop = true;
            this.welrevexRadioButtonBLCLKDir1.Tag = "";
            this.welrevexRadioButtonBLCLKDir1.Text = "Out";
            this.welrevexRadioButtonBLCLKDir1.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonBLCLKDir0
            // 
            this.welrevexRadioButtonBLCLKDir0.AutoSize = true;
            this.welrevexRadioButtonBLCLKDir0.Location = new System.Drawing.Point(11, 32);
            this.welrevexRadioButtonBLCLKDir0.Name = "welrevexRadioButtonBLCLKDir0";
            this.welrevexRadioButtonBLCLKDir0.Size = new System.Drawing.Size(37, 21);
            this.welrevexRadioButtonBLCLKDir0.TabIndex = 0;
            this.welrevexRadioButtonBLCLKDir0.TabStop = true;
            this.welrevexRadioButtonBLCLKDir0.Tag = "";
            this.welrevexRadioButtonBLCLKDir0.Text = "In";
            this.welrevexRadioButtonBLCLKDir0.UseVisualStyleBackColor = true;
            // 
            // welrevexToggleButtonEN
            // 
            this.welrevexToggleButtonEN.AutoSize = true;
            this.welrevexToggleButtonEN.Location = new System.Drawing.Point(649, 11);
            this.welrevexToggleButtonEN.Name = "welrevexToggleButtonEN";
            this.welrevexToggleButtonEN.Size = new System.Drawing.Size(165, 23);
            this.welrevexToggleButtonEN.TabIndex = 25;
            this.welrevexToggleButtonEN.Tag = "";
            this.welrevexToggleButtonEN.Text = "SoundWire Enable";
            this.welrevexToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // welrevexGroupBox3
            // 
            this.welrevexGroupBox3.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBox3.Controls.Add(this.welrevexRadioButtonSyncEdge1);
            this.welrevexGroupBox3.Controls.Add(this.welrevexRadioButtonSyncEdge0);
            this.welrevexGroupBox3.Location = new System.Drawing.Point(180, 99);
            this.welrevexGroupBox3.Name = "welrevexGroupBox3";
            this.welrevexGroupBox3.Size = new System.Drawing.Size(169, 102);
            this.welrevexGroupBox3.TabIndex = 17;
            this.welrevexGroupBox3.TabStop = false;
            this.welrevexGroupBox3.Text = "LRCLK Sync Edge";
            // 
            // welrevexRadioButtonSyncEdge1
            // 
            this.welrevexRadioButtonSyncEdge1.AutoSize = true;
            this.welrevexRadioButtonSyncEdge1.Location = new System.Drawing.Point(12, 68);
            this.welrevexRadioButtonSyncEdge1.Name = "welrevexRadioButtonSyncEdge1";
            this.welrevexRadioButtonSyncEdge1.Size = new System.Drawing.Size(148, 21);
            this.welrevexRadioButtonSyncEdge1.TabIndex = 1;
            this.welrevexRadioButtonSyncEdge1.TabStop = true;
            this.welrevexRadioButtonSyncEdge1.Tag = "";
            this.welrevexRadioButtonSyncEdge1.Text = "Rising BCLK Edge";
            this.welrevexRadioButtonSyncEdge1.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonSyncEdge0
            // 
            this.welrevexRadioButtonSyncEdge0.AutoSize = true;
            this.welrevexRadioButtonSyncEdge0.Location = new System.Drawing.Point(12, 34);
            this.welrevexRadioButtonSyncEdge0.Name = "welrevexRadioButtonSyncEdge0";
            this.welrevexRadioButtonSyncEdge0.Size = new System.Drawing.Size(149, 21);
            this.welrevexRadioButtonSyncEdge0.TabIndex = 0;
            this.welrevexRadioButtonSyncEdge0.TabStop = true;
            this.welrevexRadioButtonSyncEdge0.Tag = "";
            this.welrevexRadioButtonSyncEdge0.Text = "Falling BCLK Edge";
            this.welrevexRadioButtonSyncEdge0.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(87, 234);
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
            this.welrevexComboBoxHSTOP.Location = new System.Drawing.Point(87, 253);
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
            this.label8.Location = new System.Drawing.Point(15, 234);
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
            this.welrevexComboBoxHSTART.Location = new System.Drawing.Point(15, 253);
            this.welrevexComboBoxHSTART.Name = "welrevexComboBoxHSTART";
            this.welrevexComboBoxHSTART.Size = new System.Drawing.Size(49, 21);
            this.welrevexComboBoxHSTART.TabIndex = 30;
            this.welrevexComboBoxHSTART.Tag = "";
            this.welrevexComboBoxHSTART.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.welrevexComboBoxHSTART.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // welrevexGroupBoxSWBusSettings
            // 
            this.welrevexGroupBoxSWBusSettings.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxSWBusSettings.Controls.Add(this.welrevexButtonDisClk);
            this.welrevexGroupBoxSWBusSettings.Controls.Add(this.welrevexButtonSWReset);
            this.welrevexGroupBoxSWBusSettings.Controls.Add(this.labelSWCLKFreq);
            this.welrevexGroupBoxSWBusSettings.Controls.Add(this.textBoxSWCLKFreq);
            this.welrevexGroupBoxSWBusSettings.Controls.Add(this.welrevexGroupBoxClockScalingFrequency);
            this.welrevexGroupBoxSWBusSettings.Location = new System.Drawing.Point(12, 327);
            this.welrevexGroupBoxSWBusSettings.Name = "welrevexGroupBoxSWBusSettings";
            this.welrevexGroupBoxSWBusSettings.Size = new System.Drawing.Size(213, 301);
            this.welrevexGroupBoxSWBusSettings.TabIndex = 34;
            this.welrevexGroupBoxSWBusSettings.TabStop = false;
            this.welrevexGroupBoxSWBusSettings.Text = "SoundWire Bus Settings";
            // 
            // welrevexButtonDisClk
            // 
            this.welrevexButtonDisClk.Location = new System.Drawing.Point(40, 240);
            this.welrevexButtonDisClk.Name = "welrevexButtonDisClk";
            this.welrevexButtonDisClk.Size = new System.Drawing.Size(119, 23);
            this.welrevexButtonDisClk.TabIndex = 39;
            this.welrevexButtonDisClk.Text = "Disable Clock";
            this.welrevexButtonDisClk.UseVisualStyleBackColor = true;
            // 
            // welrevexButtonSWReset
            // 
            this.welrevexButtonSWReset.Location = new System.Drawing.Point(40, 192);
            this.welrevexButtonSWReset.Name = "welrevexButtonSWReset";
            this.welrevexButtonSWReset.Size = new System.Drawing.Size(119, 23);
            this.welrevexButtonSWReset.TabIndex = 37;
            this.welrevexButtonSWReset.Text = "SW Bus Reset ";
            this.welrevexButtonSWReset.UseVisualStyleBackColor = true;
            // 
            // labelSWCLKFreq
            // 
            this.labelSWCLKFreq.AutoSize = true;
            this.labelSWCLKFreq.Location = new System.Drawing.Point(8, 109);
            this.labelSWCLKFreq.Name = "labelSWCLKFreq";
            this.labelSWCLKFreq.Size = new System.Drawing.Size(195, 17);
            this.labelSWCLKFreq.TabIndex = 41;
            this.labelSWCLKFreq.Text = "SoundWire Clock Frequency";
            // 
            // textBoxSWCLKFreq
            // 
            this.textBoxSWCLKFreq.Location = new System.Drawing.Point(11, 129);
            this.textBoxSWCLKFreq.Name = "textBoxSWCLKFreq";
            this.textBoxSWCLKFreq.ReadOnly = true;
            this.textBoxSWCLKFreq.Size = new System.Drawing.Size(100, 25);
            this.textBoxSWCLKFreq.TabIndex = 40;
            this.textBoxSWCLKFreq.Tag = "";
            // 
            // welrevexGroupBoxI2SHeaderSettings
            // 
            this.welrevexGroupBoxI2SHeaderSettings.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.textBoxBCLKFreq);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.welrevexComboBoxLRCLKFreq);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.labelBLCKFrequency);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.label3);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.labelChannelBitDepth);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.textBoxChBitDepth);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.welrevexGroupBox2);
            this.welrevexGroupBoxI2SHeaderSettings.Controls.Add(this.welrevexGroupBox3);
            this.welrevexGroupBoxI2SHeaderSettings.Location = new System.Drawing.Point(12, 86);
            this.welrevexGroupBoxI2SHeaderSettings.Name = "welrevexGroupBoxI2SHeaderSettings";
            this.welrevexGroupBoxI2SHeaderSettings.Size = new System.Drawing.Size(363, 221);
            this.welrevexGroupBoxI2SHeaderSettings.TabIndex = 34;
            this.welrevexGroupBoxI2SHeaderSettings.TabStop = false;
            this.welrevexGroupBoxI2SHeaderSettings.Text = "I2S Settings";
            // 
            // textBoxBCLKFreq
            // 
            this.textBoxBCLKFreq.Location = new System.Drawing.Point(13, 105);
            this.textBoxBCLKFreq.Name = "textBoxBCLKFreq";
            this.textBoxBCLKFreq.ReadOnly = true;
            this.textBoxBCLKFreq.Size = new System.Drawing.Size(100, 25);
            this.textBoxBCLKFreq.TabIndex = 46;
            this.textBoxBCLKFreq.Tag = "";
            // 
            // welrevexComboBoxLRCLKFreq
            // 
            this.welrevexComboBoxLRCLKFreq.BackColor = System.Drawing.Color.White;
            this.welrevexComboBoxLRCLKFreq.DropDownHeight = 200;
            this.welrevexComboBoxLRCLKFreq.DropDownWidth = 118;
            this.welrevexComboBoxLRCLKFreq.Items.AddRange(new object[] {
            "8 kHz",
            "11.025 kHz",
            "12 kHz",
            "16 kHz",
            "22.05 kHz",
            "24 kHz",
            "32 kHz",
            "44.1 kHz",
            "48 kHz",
            "88.2 kHz",
            "96 kHz",
            "176.4 kHz",
            "192 kHz"});
            this.welrevexComboBoxLRCLKFreq.Location = new System.Drawing.Point(11, 51);
            this.welrevexComboBoxLRCLKFreq.Name = "welrevexComboBoxLRCLKFreq";
            this.welrevexComboBoxLRCLKFreq.Size = new System.Drawing.Size(118, 21);
            this.welrevexComboBoxLRCLKFreq.TabIndex = 45;
            this.welrevexComboBoxLRCLKFreq.Tag = "";
            this.welrevexComboBoxLRCLKFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.welrevexComboBoxLRCLKFreq.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelBLCKFrequency
            // 
            this.labelBLCKFrequency.AutoSize = true;
            this.labelBLCKFrequency.Location = new System.Drawing.Point(8, 31);
            this.labelBLCKFrequency.Name = "labelBLCKFrequency";
            this.labelBLCKFrequency.Size = new System.Drawing.Size(129, 17);
            this.labelBLCKFrequency.TabIndex = 44;
            this.labelBLCKFrequency.Text = "LRCLK Frequency";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 17);
            this.label3.TabIndex = 43;
            this.label3.Text = "BCLK Frequency";
            // 
            // labelChannelBitDepth
            // 
            this.labelChannelBitDepth.AutoSize = true;
            this.labelChannelBitDepth.Location = new System.Drawing.Point(10, 152);
            this.labelChannelBitDepth.Name = "labelChannelBitDepth";
            this.labelChannelBitDepth.Size = new System.Drawing.Size(126, 17);
            this.labelChannelBitDepth.TabIndex = 39;
            this.labelChannelBitDepth.Text = "Channel Bit Depth";
            // 
            // textBoxChBitDepth
            // 
            this.textBoxChBitDepth.Location = new System.Drawing.Point(13, 175);
            this.textBoxChBitDepth.Name = "textBoxChBitDepth";
            this.textBoxChBitDepth.ReadOnly = true;
            this.textBoxChBitDepth.Size = new System.Drawing.Size(100, 25);
            this.textBoxChBitDepth.TabIndex = 38;
            this.textBoxChBitDepth.Tag = "";
            // 
            // labelMCLKFreq
            // 
            this.labelMCLKFreq.AutoSize = true;
            this.labelMCLKFreq.Location = new System.Drawing.Point(243, 13);
            this.labelMCLKFreq.Name = "labelMCLKFreq";
            this.labelMCLKFreq.Size = new System.Drawing.Size(121, 17);
            this.labelMCLKFreq.TabIndex = 26;
            this.labelMCLKFreq.Text = "MCLK Frequency";
            // 
            // welrevexGroupBoxAudSrc
            // 
            this.welrevexGroupBoxAudSrc.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxAudSrc.Controls.Add(this.welrevexRadioButtonSourceUSB);
            this.welrevexGroupBoxAudSrc.Controls.Add(this.welrevexRadioButtonSourceI2S);
            this.welrevexGroupBoxAudSrc.Location = new System.Drawing.Point(12, 12);
            this.welrevexGroupBoxAudSrc.Name = "welrevexGroupBoxAudSrc";
            this.welrevexGroupBoxAudSrc.Size = new System.Drawing.Size(213, 64);
            this.welrevexGroupBoxAudSrc.TabIndex = 16;
            this.welrevexGroupBoxAudSrc.TabStop = false;
            this.welrevexGroupBoxAudSrc.Text = "Audio Source";
            // 
            // welrevexRadioButtonSourceUSB
            // 
            this.welrevexRadioButtonSourceUSB.AutoSize = true;
            this.welrevexRadioButtonSourceUSB.Location = new System.Drawing.Point(111, 34);
            this.welrevexRadioButtonSourceUSB.Name = "welrevexRadioButtonSourceUSB";
            this.welrevexRadioButtonSourceUSB.Size = new System.Drawing.Size(95, 21);
            this.welrevexRadioButtonSourceUSB.TabIndex = 1;
            this.welrevexRadioButtonSourceUSB.TabStop = true;
            this.welrevexRadioButtonSourceUSB.Tag = "";
            this.welrevexRadioButtonSourceUSB.Text = "USB Audio";
            this.welrevexRadioButtonSourceUSB.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonSourceI2S
            // 
            this.welrevexRadioButtonSourceI2S.AutoSize = true;
            this.welrevexRadioButtonSourceI2S.Location = new System.Drawing.Point(7, 34);
            this.welrevexRadioButtonSourceI2S.Name = "welrevexRadioButtonSourceI2S";
            this.welrevexRadioButtonSourceI2S.Size = new System.Drawing.Size(98, 21);
            this.welrevexRadioButtonSourceI2S.TabIndex = 0;
            this.welrevexRadioButtonSourceI2S.TabStop = true;
            this.welrevexRadioButtonSourceI2S.Tag = "";
            this.welrevexRadioButtonSourceI2S.Text = "I2S Header";
            this.welrevexRadioButtonSourceI2S.UseVisualStyleBackColor = true;
            // 
            // welrevexGroupBoxSWDataSettings
            // 
            this.welrevexGroupBoxSWDataSettings.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.textBoxSampInt);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.labelSampInt);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.welrevexCheckBoxCH2En);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.welrevexCheckBoxCH1En);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.welrevexComboBoxHSTOP);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.welrevexComboBoxHSTART);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.label7);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.label8);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.textBoxWordLength);
            this.welrevexGroupBoxSWDataSettings.Controls.Add(this.labelWordLen);
            this.welrevexGroupBoxSWDataSettings.Location = new System.Drawing.Point(231, 327);
            this.welrevexGroupBoxSWDataSettings.Name = "welrevexGroupBoxSWDataSettings";
            this.welrevexGroupBoxSWDataSettings.Size = new System.Drawing.Size(213, 301);
            this.welrevexGroupBoxSWDataSettings.TabIndex = 35;
            this.welrevexGroupBoxSWDataSettings.TabStop = false;
            this.welrevexGroupBoxSWDataSettings.Text = "SoundWire Data Port Settings";
            // 
            // textBoxSampInt
            // 
            this.textBoxSampInt.Location = new System.Drawing.Point(18, 185);
            this.textBoxSampInt.Name = "textBoxSampInt";
            this.textBoxSampInt.ReadOnly = true;
            this.textBoxSampInt.Size = new System.Drawing.Size(100, 25);
            this.textBoxSampInt.TabIndex = 48;
            this.textBoxSampInt.Tag = "";
            // 
            // labelSampInt
            // 
            this.labelSampInt.AutoSize = true;
            this.labelSampInt.Location = new System.Drawing.Point(15, 165);
            this.labelSampInt.Name = "labelSampInt";
            this.labelSampInt.Size = new System.Drawing.Size(108, 17);
            this.labelSampInt.TabIndex = 47;
            this.labelSampInt.Text = "Sample Interval";
            // 
            // welrevexCheckBoxCH2En
            // 
            this.welrevexCheckBoxCH2En.AutoSize = true;
            this.welrevexCheckBoxCH2En.Location = new System.Drawing.Point(17, 63);
            this.welrevexCheckBoxCH2En.Name = "welrevexCheckBoxCH2En";
            this.welrevexCheckBoxCH2En.Size = new System.Drawing.Size(190, 21);
            this.welrevexCheckBoxCH2En.TabIndex = 35;
            this.welrevexCheckBoxCH2En.Text = "Channel 2 (Right) Enable";
            this.welrevexCheckBoxCH2En.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBoxCH1En
            // 
            this.welrevexCheckBoxCH1En.AutoSize = true;
            this.welrevexCheckBoxCH1En.Location = new System.Drawing.Point(17, 36);
            this.welrevexCheckBoxCH1En.Name = "welrevexCheckBoxCH1En";
            this.welrevexCheckBoxCH1En.Size = new System.Drawing.Size(180, 21);
            this.welrevexCheckBoxCH1En.TabIndex = 34;
            this.welrevexCheckBoxCH1En.Text = "Channel 1 (Left) Enable";
            this.welrevexCheckBoxCH1En.UseVisualStyleBackColor = true;
            // 
            // welrevexComboBoxMCLKFreq
            // 
            this.welrevexComboBoxMCLKFreq.BackColor = System.Drawing.Color.White;
            this.welrevexComboBoxMCLKFreq.DropDownHeight = 200;
            this.welrevexComboBoxMCLKFreq.DropDownWidth = 129;
            this.welrevexComboBoxMCLKFreq.Items.AddRange(new object[] {
            "19.2 MHz",
            "22.5792 MHz",
            "24 MHz",
            "24.576 MHz",
            "32 MHz"});
            this.welrevexComboBoxMCLKFreq.Location = new System.Drawing.Point(249, 36);
            this.welrevexComboBoxMCLKFreq.Name = "welrevexComboBoxMCLKFreq";
            this.welrevexComboBoxMCLKFreq.Size = new System.Drawing.Size(129, 21);
            this.welrevexComboBoxMCLKFreq.TabIndex = 36;
            this.welrevexComboBoxMCLKFreq.Tag = "";
            this.welrevexComboBoxMCLKFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.welrevexComboBoxMCLKFreq.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // richTextBoxBWWarning
            // 
            this.richTextBoxBWWarning.BackColor = System.Drawing.Color.RosyBrown;
            this.richTextBoxBWWarning.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxBWWarning.Location = new System.Drawing.Point(403, 98);
            this.richTextBoxBWWarning.Name = "richTextBoxBWWarning";
            this.richTextBoxBWWarning.Size = new System.Drawing.Size(326, 223);
            this.richTextBoxBWWarning.TabIndex = 37;
            this.richTextBoxBWWarning.Text = resources.GetString("richTextBoxBWWarning.Text");
            this.richTextBoxBWWarning.Visible = false;
            // 
            // richTextBoxNonIntegerSampInt
            // 
            this.richTextBoxNonIntegerSampInt.BackColor = System.Drawing.Color.RosyBrown;
            this.richTextBoxNonIntegerSampInt.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxNonIntegerSampInt.Location = new System.Drawing.Point(403, 367);
            this.richTextBoxNonIntegerSampInt.Name = "richTextBoxNonIntegerSampInt";
            this.richTextBoxNonIntegerSampInt.Size = new System.Drawing.Size(326, 142);
            this.richTextBoxNonIntegerSampInt.TabIndex = 38;
            this.richTextBoxNonIntegerSampInt.Text = "The current configuration results in a non integer Sample Interval.\n\nTry reducing the Clock Scale Divider or picking a different MCLK Frequency.";
            this.richTextBoxNonIntegerSampInt.Visible = false;
            // 
            // dataGridViewSWFrame
            // 
            this.dataGridViewSWFrame.AllowUserToAddRows = false;
            this.dataGridViewSWFrame.AllowUserToDeleteRows = false;
            this.dataGridViewSWFrame.AllowUserToResizeColumns = false;
            this.dataGridViewSWFrame.AllowUserToResizeRows = false;
            this.dataGridViewSWFrame.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSWFrame.Location = new System.Drawing.Point(16, 40);
            this.dataGridViewSWFrame.MultiSelect = false;
            this.dataGridViewSWFrame.Name = "dataGridViewSWFrame";
            this.dataGridViewSWFrame.ReadOnly = true;
            this.dataGridViewSWFrame.RowHeadersVisible = false;
            this.dataGridViewSWFrame.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewSWFrame.ShowEditingIcon = false;
            this.dataGridViewSWFrame.Size = new System.Drawing.Size(235, 537);
            this.dataGridViewSWFrame.TabIndex = 36;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Lime;
            this.pictureBox1.Location = new System.Drawing.Point(261, 68);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(285, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 17);
            this.label1.TabIndex = 49;
            this.label1.Text = "Ch 1";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Red;
            this.pictureBox2.Location = new System.Drawing.Point(261, 93);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 18);
            this.pictureBox2.TabIndex = 50;
            this.pictureBox2.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(285, 94);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 17);
            this.label13.TabIndex = 51;
            this.label13.Text = "Ch 2";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Blue;
            this.pictureBox3.Location = new System.Drawing.Point(261, 118);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 18);
            this.pictureBox3.TabIndex = 52;
            this.pictureBox3.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(285, 119);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 17);
            this.label14.TabIndex = 53;
            this.label14.Text = "Control";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Bisque;
            this.pictureBox4.Location = new System.Drawing.Point(261, 144);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(18, 18);
            this.pictureBox4.TabIndex = 54;
            this.pictureBox4.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(285, 145);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 17);
            this.label15.TabIndex = 55;
            this.label15.Text = "Unused";
            // 
            // welrevexGroupBox1
            // 
            this.welrevexGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBox1.Controls.Add(this.label15);
            this.welrevexGroupBox1.Controls.Add(this.pictureBox4);
            this.welrevexGroupBox1.Controls.Add(this.label14);
            this.welrevexGroupBox1.Controls.Add(this.pictureBox3);
            this.welrevexGroupBox1.Controls.Add(this.label13);
            this.welrevexGroupBox1.Controls.Add(this.pictureBox2);
            this.welrevexGroupBox1.Controls.Add(this.label1);
            this.welrevexGroupBox1.Controls.Add(this.pictureBox1);
            this.welrevexGroupBox1.Controls.Add(this.dataGridViewSWFrame);
            this.welrevexGroupBox1.Location = new System.Drawing.Point(459, 36);
            this.welrevexGroupBox1.Name = "welrevexGroupBox1";
            this.welrevexGroupBox1.Size = new System.Drawing.Size(356, 592);
            this.welrevexGroupBox1.TabIndex = 48;
            this.welrevexGroupBox1.TabStop = false;
            this.welrevexGroupBox1.Text = "SoundWire Frame";
            // 
            // richTextBoxInvalidSR
            // 
            this.richTextBoxInvalidSR.BackColor = System.Drawing.Color.RosyBrown;
            this.richTextBoxInvalidSR.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxInvalidSR.Location = new System.Drawing.Point(402, 195);
            this.richTextBoxInvalidSR.Name = "richTextBoxInvalidSR";
            this.richTextBoxInvalidSR.Size = new System.Drawing.Size(326, 91);
            this.richTextBoxInvalidSR.TabIndex = 49;
            this.richTextBoxInvalidSR.Text = "The previous selected LRCLK frequency is not supported by the MCLK frequency.\n\nPlease select a new one.";
            this.richTextBoxInvalidSR.Visible = false;
            // 
            // SWMstrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(826, 640);
            this.Controls.Add(this.richTextBoxInvalidSR);
            this.Controls.Add(this.welrevexGroupBox1);
            this.Controls.Add(this.richTextBoxNonIntegerSampInt);
            this.Controls.Add(this.richTextBoxBWWarning);
            this.Controls.Add(this.welrevexGroupBoxSWDataSettings);
            this.Controls.Add(this.welrevexGroupBoxI2SHeaderSettings);
            this.Controls.Add(this.welrevexComboBoxMCLKFreq);
            this.Controls.Add(this.labelMCLKFreq);
            this.Controls.Add(this.welrevexGroupBoxSWBusSettings);
            this.Controls.Add(this.welrevexGroupBoxAudSrc);
            this.Controls.Add(this.welrevexToggleButtonEN);
            this.Name = "SWMstrForm";
            this.Text = "SoundWire Manager";
            this.welrevexGroupBoxClockScalingFrequency.ResumeLayout(false);
            this.welrevexGroupBoxClockScalingFrequency.PerformLayout();
            this.welrevexGroupBox2.ResumeLayout(false);
            this.welrevexGroupBox2.PerformLayout();
            this.welrevexGroupBox3.ResumeLayout(false);
            this.welrevexGroupBox3.PerformLayout();
            this.welrevexGroupBoxSWBusSettings.ResumeLayout(false);
            this.welrevexGroupBoxSWBusSettings.PerformLayout();
            this.welrevexGroupBoxI2SHeaderSettings.ResumeLayout(false);
            this.welrevexGroupBoxI2SHeaderSettings.PerformLayout();
            this.welrevexGroupBoxAudSrc.ResumeLayout(false);
            this.welrevexGroupBoxAudSrc.PerformLayout();
            this.welrevexGroupBoxSWDataSettings.ResumeLayout(false);
            this.welrevexGroupBoxSWDataSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSWFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.welrevexGroupBox1.ResumeLayout(false);
            this.welrevexGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxClockScalingFrequency;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonClockScale3;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonClockScale2;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonClockScale1;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonClockScale0;
        private System.Windows.Forms.TextBox textBoxWordLength;
        private System.Windows.Forms.Label labelWordLen;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBox2;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonBLCLKDir1;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonBLCLKDir0;
        private WelrevexStyle.WelrevexToggleButton welrevexToggleButtonEN;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBox3;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonSyncEdge1;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonSyncEdge0;
        private System.Windows.Forms.Label label7;
        private WelrevexStyle.WelrevexComboBox welrevexComboBoxHSTOP;
        private System.Windows.Forms.Label label8;
        private WelrevexStyle.WelrevexComboBox welrevexComboBoxHSTART;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxSWBusSettings;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxI2SHeaderSettings;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxAudSrc;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonSourceUSB;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonSourceI2S;
        private System.Windows.Forms.Label labelMCLKFreq;
        private System.Windows.Forms.Label labelChannelBitDepth;
        private System.Windows.Forms.TextBox textBoxChBitDepth;
        private System.Windows.Forms.Label labelSWCLKFreq;
        private System.Windows.Forms.TextBox textBoxSWCLKFreq;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxSWDataSettings;
        private WelrevexStyle.WelrevexComboBox welrevexComboBoxMCLKFreq;
        private WelrevexStyle.WelrevexButton welrevexButtonDisClk;
        private WelrevexStyle.WelrevexButton welrevexButtonSWReset;
        private WelrevexStyle.WelrevexComboBox welrevexComboBoxLRCLKFreq;
        private System.Windows.Forms.Label labelBLCKFrequency;
        private System.Windows.Forms.TextBox textBoxBCLKFreq;
        private WelrevexStyle.WelrevexCheckBox welrevexCheckBoxCH2En;
        private WelrevexStyle.WelrevexCheckBox welrevexCheckBoxCH1En;
        private System.Windows.Forms.RichTextBox richTextBoxBWWarning;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxSampInt;
        private System.Windows.Forms.Label labelSampInt;
        private System.Windows.Forms.RichTextBox richTextBoxNonIntegerSampInt;
        private System.Windows.Forms.DataGridView dataGridViewSWFrame;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label15;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBox1;
        private System.Windows.Forms.RichTextBox richTextBoxInvalidSR;
    }
}
