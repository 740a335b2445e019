/*
 * Builds a Windows Forms panel for a speaker amplifier block, with a gain list and a
 * speaker-monitor group (enable, threshold, duration) whose Tag strings name the bit fields each
 * control represents. The constructor lays out the controls, fills the gain and threshold lists in
 * code, then calls the base InitializeCustomAttributes. Two overrides supply form-specific
 * behaviour: custom updates for the two code-filled combo boxes, and a restriction on SPKMON_EN.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVKitGUILibrary;
using WelrevexStyle;

namespace MAX98363
{
    public class AMPForm : BlockForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label label2;
        private WelrevexGroupBox welrevexGroupBox3;
        private WelrevexComboBox welrevexComboBoxPCMG;
        private WelrevexGroupBox welrevexGroupBoxSpeakerMonitor;
        private Label label6;
        private WelrevexComboBox welrevexComboBoxSpkMonDur;
        private Label label3;
        private WelrevexComboBox welrevexComboBoxSpkMonThresh;
        private WelrevexCheckBox welrevexCheckBox1;

        readonly Dictionary<string, int> slewRates = new Dictionary<string, int>()
        {
            { "SPK_SL_RATE_HS", -1 },
            { "SPK_SL_RATE_LS", -1 },
            { "SPK_SL_RATE_GMODE", -1 }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="AMPForm"/> class.
        /// </summary>
        public AMPForm()
        {
            // Controls must exist before InitializeControls adds items to them.
            this.InitializeComponent();
            this.InitializeControls();
            this.InitializeCustomAttributes(); //Call this last   
        }
        private void InitializeControls()
        {
            // Gain
            string[] gains =
            {
                "-3dB", "0dB", "3dB", "6dB", "9dB", "12dB"
            };
            // The six entries occupy indices 0 to 5, which is why SPK_GAIN updates pass 5 as the
            // maximum.
            this.welrevexComboBoxPCMG.Items.AddRange(gains);

            // Threshold
            string[] amplitudes = new string[129];
            for (int i = 0; i < 129; i++)
            {
                // Each entry is i/128 of full scale, so i=64 gives "50.00% FS of VDD" and i=128
                // gives "100.00% FS of VDD".
                amplitudes[i] = (((double)i / 128 * 100).ToString("F2") + "% FS of VDD");
            }
            // The 129 entries span indices 0 to 128, matching the maximum of 128 used for
            // SPKMON_THRESH.
            this.welrevexComboBoxSpkMonThresh.Items.AddRange(amplitudes);
        }
        protected override bool customUpdateControl(string bfName, int value)
        {
            switch (bfName)
            {
                case "SPK_GAIN":
                    updateWelrevexComboBox_MaxValue_ClearSel(welrevexComboBoxPCMG, value, 5);
                    break;
                case "SPKMON_THRESH":
                    updateWelrevexComboBox_MaxValue_ClearSel(welrevexComboBoxSpkMonThresh, value, 128);
                    break;
                default:
                    // Returning false tells the caller this override did not handle the field; the
                    // two handled cases return true.
                    return false;
            }
            return true;
        }
        protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            switch (restrictionBitFieldName)
            {
                // Under the global enable, only SPKMON_EN reports a restriction; every other
                // pairing falls through and returns false.
                case "Enable_Channel_1_Bank0":
                    switch (bfName)
                    {
                        case "SPKMON_EN":
                            return true;
                    }
                    break;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.welrevexGroupBox3 = new WelrevexGroupBox();
            this.welrevexComboBoxPCMG = new WelrevexComboBox();
            this.welrevexGroupBoxSpeakerMonitor = new WelrevexGroupBox();
            this.welrevexCheckBox1 = new WelrevexCheckBox();
            this.label6 = new Label();
            this.welrevexComboBoxSpkMonDur = new WelrevexComboBox();
            this.label3 = new Label();
            this.welrevexComboBoxSpkMonThresh = new WelrevexComboBox();
            this.welrevexGroupBox3.SuspendLayout();
            this.welrevexGroupBoxSpeakerMonitor.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 38);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 17);
            this.label2.TabIndex = 8;
            this.label2.Text = "Amp Gain";
            // 
            // welrevexGroupBox3
            // 
            this.welrevexGroupBox3.BackgroundColor = Color.White;
            this.welrevexGroupBox3.Controls.Add(this.welrevexComboBoxPCMG);
            this.welrevexGroupBox3.Controls.Add(this.label2);
            this.welrevexGroupBox3.Location = new Point(13, 13);
            this.welrevexGroupBox3.Margin = new Padding(4);
            this.welrevexGroupBox3.Name = "welrevexGroupBox3";
            this.welrevexGroupBox3.Padding = new Padding(4);
            this.welrevexGroupBox3.Size = new Size(165, 103);
            this.welrevexGroupBox3.TabIndex = 18;
            this.welrevexGroupBox3.TabStop = false;
            this.welrevexGroupBox3.Text = "General Parameters";
            // 
            // welrevexComboBoxPCMG
            // 
            this.welrevexComboBoxPCMG.BackColor = Color.White;
            this.welrevexComboBoxPCMG.DropDownHeight = 200;
            this.welrevexComboBoxPCMG.DropDownStyle = ComboBoxStyle.DropDownList;
            this.welrevexComboBoxPCMG.DropDownWidth = 127;
            this.welrevexComboBoxPCMG.Location = new Point(16, 59);
            this.welrevexComboBoxPCMG.Margin = new Padding(4);
            this.welrevexComboBoxPCMG.Name = "welrevexComboBoxPCMG";
            this.welrevexComboBoxPCMG.Size = new Size(127, 27);
            this.welrevexComboBoxPCMG.TabIndex = 30;
            this.welrevexComboBoxPCMG.Tag = "SPK_GAIN";
            this.welrevexComboBoxPCMG.TextAlign = HorizontalAlignment.Left;
            this.welrevexComboBoxPCMG.TextAlignDropDownList = HorizontalAlignment.Left;
            // 
            // welrevexGroupBoxSpeakerMonitor
            // 
            this.welrevexGroupBoxSpeakerMonitor.BackgroundColor = Color.White;
            this.welrevexGroupBoxSpeakerMonitor.Controls.Add(this.welrevexCheckBox1);
            this.welrevexGroupBoxSpeakerMonitor.Controls.Add(this.label6);
            this.welrevexGroupBoxSpeakerMonitor.Controls.Add(this.welrevexComboBoxSpkMonDur);
            this.welrevexGroupBoxSpeakerMonitor.Controls.Add(this.label3);
            this.welrevexGroupBoxSpeakerMonitor.Controls.Add(this.welrevexComboBoxSpkMonThresh);
            this.welrevexGroupBoxSpeakerMonitor.Location = new Point(13, 124);
            this.welrevexGroupBoxSpeakerMonitor.Margin = new Padding(4);
            this.welrevexGroupBoxSpeakerMonitor.Name = "welrevexGroupBoxSpeakerMonitor";
            this.welrevexGroupBoxSpeakerMonitor.Padding = new Padding(4);
            this.welrevexGroupBoxSpeakerMonitor.Size = new Size(267, 192);
            this.welrevexGroupBoxSpeakerMonitor.TabIndex = 18;
            this.welrevexGroupBoxSpeakerMonitor.TabStop = false;
            this.welrevexGroupBoxSpeakerMonitor.Text = "Speaker Monitor";
            // 
            // welrevexCheckBox1
            // 
            this.welrevexCheckBox1.AutoSize = true;
            this.welrevexCheckBox1.Location = new Point(13, 35);
            this.welrevexCheckBox1.Margin = new Padding(4);
            this.welrevexCheckBox1.Name = "welrevexCheckBox1";
            this.welrevexCheckBox1.Size = new Size(72, 21);
            this.welrevexCheckBox1.TabIndex = 15;
            this.welrevexCheckBox1.Tag = "SPKMON_EN";
            this.welrevexCheckBox1.Text = "Enable";
            this.welrevexCheckBox1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(14, 130);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(63, 17);
            this.label6.TabIndex = 14;
            this.label6.Text = "Duration";
            // 
            // welrevexComboBoxSpkMonDur
            // 
            this.welrevexComboBoxSpkMonDur.BackColor = Color.White;
            this.welrevexComboBoxSpkMonDur.DropDownHeight = 200;
            this.welrevexComboBoxSpkMonDur.DropDownStyle = ComboBoxStyle.DropDownList;
            this.welrevexComboBoxSpkMonDur.DropDownWidth = 131;
            this.welrevexComboBoxSpkMonDur.Items.AddRange(new object[] {
            "8ms",
            "20ms",
            "40ms",
            "60ms",
            "80ms",
            "160ms",
            "240ms",
            "320ms",
            "400ms",
            "480ms",
            "560ms",
            "640ms",
            "720ms",
            "800ms",
            "880ms",
            "960ms"});
            this.welrevexComboBoxSpkMonDur.Location = new Point(13, 148);
            this.welrevexComboBoxSpkMonDur.Margin = new Padding(4);
            this.welrevexComboBoxSpkMonDur.Name = "welrevexComboBoxSpkMonDur";
            this.welrevexComboBoxSpkMonDur.Size = new Size(131, 27);
            this.welrevexComboBoxSpkMonDur.TabIndex = 13;
            this.welrevexComboBoxSpkMonDur.Tag = "SPKMON_DURATION";
            this.welrevexComboBoxSpkMonDur.TextAlign = HorizontalAlignment.Left;
            this.welrevexComboBoxSpkMonDur.TextAlignDropDownList = HorizontalAlignment.Left;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 69);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(73, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "Threshold";
            // 
            // welrevexComboBoxSpkMonThresh
            // 
            this.welrevexComboBoxSpkMonThresh.BackColor = Color.White;
            this.welrevexComboBoxSpkMonThresh.DropDownHeight = 200;
            this.welrevexComboBoxSpkMonThresh.DropDownStyle = ComboBoxStyle.DropDownList;
            this.welrevexComboBoxSpkMonThresh.DropDownWidth = 231;
            this.welrevexComboBoxSpkMonThresh.Location = new Point(13, 87);
            this.welrevexComboBoxSpkMonThresh.Margin = new Padding(4);
            this.welrevexComboBoxSpkMonThresh.Name = "welrevexComboBoxSpkMonThresh";
            this.welrevexComboBoxSpkMonThresh.Size = new Size(231, 27);
            this.welrevexComboBoxSpkMonThresh.TabIndex = 11;
            this.welrevexComboBoxSpkMonThresh.Tag = "SPKMON_THRESH";
            this.welrevexComboBoxSpkMonThresh.TextAlign = HorizontalAlignment.Left;
            this.welrevexComboBoxSpkMonThresh.TextAlignDropDownList = HorizontalAlignment.Left;
            // 
            // AMPForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(295, 330);
            this.Controls.Add(this.welrevexGroupBoxSpeakerMonitor);
            this.Controls.Add(this.welrevexGroupBox3);
            this.Name = "AMPForm";
            this.Text = "Class D Speaker Amplifier";
            this.welrevexGroupBox3.ResumeLayout(false);
            this.welrevexGroupBox3.PerformLayout();
            this.welrevexGroupBoxSpeakerMonitor.ResumeLayout(false);
            this.welrevexGroupBoxSpeakerMonitor.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
