namespace MAX98363
{
	partial class PlaybackForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private WelrevexStyle.WelrevexComboBox welrevexComboBoxTONECFG;
		private System.Windows.Forms.Label labelTONECONFIG;
		private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxAudioSrc;
		private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonASrc1;
		private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonASrc0;
		private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxTG;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.welrevexComboBoxTONECFG = new WelrevexStyle.WelrevexComboBox();
			this.labelTONECONFIG = new System.Windows.Forms.Label();
			this.welrevexGroupBoxAudioSrc = new WelrevexStyle.WelrevexGroupBox();
			this.welrevexRadioButtonASrc0 = new WelrevexStyle.WelrevexRadioButton();
			this.welrevexRadioButtonASrc1 = new WelrevexStyle.WelrevexRadioButton();
			this.welrevexGroupBoxTG = new WelrevexStyle.WelrevexGroupBox();
			this.welrevexGroupBoxAudioSrc.SuspendLayout();
			this.welrevexGroupBoxTG.SuspendLayout();
			this.SuspendLayout();
			// 
			// welrevexComboBoxTONECFG
			// 
			this.welrevexComboBoxTONECFG.BackColor = System.Drawing.Color.White;
			this.welrevexComboBoxTONECFG.DropDownHeight = 200;
			this.welrevexComboBoxTONECFG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.welrevexComboBoxTONECFG.DropDownWidth = 143;
			this.welrevexComboBoxTONECFG.Items.AddRange(new object[] {
            "DC = 0V",
            "DC = +Full Scale / 2",
            "DC = -Full Scale / 2",
            "1kHz tone",
            "12kHz tone",
            "8kHz tone",
            "6kHz tone",
            "4kHz tone",
            "3kHz tone",
            "2kHz tone",
            "1.5kHz tone",
            "500Hz tone",
            "250Hz tone"});
			this.welrevexComboBoxTONECFG.Location = new System.Drawing.Point(11, 56);
			this.welrevexComboBoxTONECFG.Margin = new System.Windows.Forms.Padding(4);
			this.welrevexComboBoxTONECFG.Name = "welrevexComboBoxTONECFG";
			this.welrevexComboBoxTONECFG.Size = new System.Drawing.Size(143, 27);
			this.welrevexComboBoxTONECFG.TabIndex = 11;
			this.welrevexComboBoxTONECFG.Tag = "TONE_CONFIG";
			this.welrevexComboBoxTONECFG.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.welrevexComboBoxTONECFG.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// labelTONECONFIG
			// 
			this.labelTONECONFIG.AutoSize = true;
			this.labelTONECONFIG.Location = new System.Drawing.Point(11, 35);
			this.labelTONECONFIG.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelTONECONFIG.Name = "labelTONECONFIG";
			this.labelTONECONFIG.Size = new System.Drawing.Size(43, 17);
			this.labelTONECONFIG.TabIndex = 12;
			this.labelTONECONFIG.Text = "Mode";
			// 
			// welrevexGroupBoxAudioSrc
			// 
			this.welrevexGroupBoxAudioSrc.BackgroundColor = System.Drawing.Color.White;
			this.welrevexGroupBoxAudioSrc.Controls.Add(this.welrevexRadioButtonASrc1);
			this.welrevexGroupBoxAudioSrc.Controls.Add(this.welrevexRadioButtonASrc0);
			this.welrevexGroupBoxAudioSrc.Location = new System.Drawing.Point(13, 13);
			this.welrevexGroupBoxAudioSrc.Margin = new System.Windows.Forms.Padding(4);
			this.welrevexGroupBoxAudioSrc.Name = "welrevexGroupBoxAudioSrc";
			this.welrevexGroupBoxAudioSrc.Padding = new System.Windows.Forms.Padding(4);
			this.welrevexGroupBoxAudioSrc.Size = new System.Drawing.Size(175, 93);
			this.welrevexGroupBoxAudioSrc.TabIndex = 35;
			this.welrevexGroupBoxAudioSrc.TabStop = false;
			this.welrevexGroupBoxAudioSrc.Text = "Audio Source";
			// 
			// welrevexRadioButtonASrc0
			// 
			this.welrevexRadioButtonASrc0.AutoSize = true;
			this.welrevexRadioButtonASrc0.Location = new System.Drawing.Point(11, 35);
			this.welrevexRadioButtonASrc0.Name = "welrevexRadioButtonASrc0";
			this.welrevexRadioButtonASrc0.Size = new System.Drawing.Size(159, 21);
			this.welrevexRadioButtonASrc0.TabIndex = 0;
			this.welrevexRadioButtonASrc0.TabStop = true;
			this.welrevexRadioButtonASrc0.Tag = "TONE_EN";
			this.welrevexRadioButtonASrc0.Text = "SoundWire Interface";
			this.welrevexRadioButtonASrc0.UseVisualStyleBackColor = true;
			// 
			// welrevexRadioButtonASrc1
			// 
			this.welrevexRadioButtonASrc1.AutoSize = true;
			this.welrevexRadioButtonASrc1.Location = new System.Drawing.Point(11, 62);
			this.welrevexRadioButtonASrc1.Name = "welrevexRadioButtonASrc1";
			this.welrevexRadioButtonASrc1.Size = new System.Drawing.Size(126, 21);
			this.welrevexRadioButtonASrc1.TabIndex = 1;
			this.welrevexRadioButtonASrc1.TabStop = true;
			this.welrevexRadioButtonASrc1.Tag = "TONE_EN";
			this.welrevexRadioButtonASrc1.Text = "Tone Generator";
			this.welrevexRadioButtonASrc1.UseVisualStyleBackColor = true;
			// 
			// welrevexGroupBoxTG
			// 
			this.welrevexGroupBoxTG.BackgroundColor = System.Drawing.Color.White;
			this.welrevexGroupBoxTG.Controls.Add(this.labelTONECONFIG);
			this.welrevexGroupBoxTG.Controls.Add(this.welrevexComboBoxTONECFG);
			this.welrevexGroupBoxTG.Location = new System.Drawing.Point(13, 114);
			this.welrevexGroupBoxTG.Margin = new System.Windows.Forms.Padding(4);
			this.welrevexGroupBoxTG.Name = "welrevexGroupBoxTG";
			this.welrevexGroupBoxTG.Padding = new System.Windows.Forms.Padding(4);
			this.welrevexGroupBoxTG.Size = new System.Drawing.Size(175, 98);
			this.welrevexGroupBoxTG.TabIndex = 36;
			this.welrevexGroupBoxTG.TabStop = false;
			this.welrevexGroupBoxTG.Text = "Tone Generator";
			// 
			// PlaybackForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(203, 227);
			this.Controls.Add(this.welrevexGroupBoxTG);
			this.Controls.Add(this.welrevexGroupBoxAudioSrc);
			this.Name = "PlaybackForm";
			this.Text = "Playback Path Settings";
			this.welrevexGroupBoxAudioSrc.ResumeLayout(false);
			this.welrevexGroupBoxAudioSrc.PerformLayout();
			this.welrevexGroupBoxTG.ResumeLayout(false);
			this.welrevexGroupBoxTG.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
