namespace MAX98363
{
	partial class VOLForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxRAMPUP;
		private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonVRUP1;
		private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonVRUP0;
		private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxRAMPDOWN;
		private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonVDN1;
		private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonVDN0;
		private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxVOL;
		public System.Windows.Forms.Label labelVolume;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private WelrevexStyle.WelrevexHTrackBar welrevexHTrackBarDVOL;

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
			this.welrevexGroupBoxRAMPUP = new WelrevexStyle.WelrevexGroupBox();
			this.welrevexRadioButtonVRUP1 = new WelrevexStyle.WelrevexRadioButton();
			this.welrevexRadioButtonVRUP0 = new WelrevexStyle.WelrevexRadioButton();
			this.welrevexGroupBoxRAMPDOWN = new WelrevexStyle.WelrevexGroupBox();
			this.welrevexRadioButtonVDN1 = new WelrevexStyle.WelrevexRadioButton();
			this.welrevexRadioButtonVDN0 = new WelrevexStyle.WelrevexRadioButton();
			this.welrevexGroupBoxVOL = new WelrevexStyle.WelrevexGroupBox();
			this.labelVolume = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.welrevexHTrackBarDVOL = new WelrevexStyle.WelrevexHTrackBar();
			this.welrevexGroupBoxRAMPUP.SuspendLayout();
			this.welrevexGroupBoxRAMPDOWN.SuspendLayout();
			this.welrevexGroupBoxVOL.SuspendLayout();
			this.SuspendLayout();
			// 
			// welrevexGroupBoxRAMPUP
			// 
			this.welrevexGroupBoxRAMPUP.BackgroundColor = System.Drawing.Color.White;
			this.welrevexGroupBoxRAMPUP.Controls.Add(this.welrevexRadioButtonVRUP1);
			this.welrevexGroupBoxRAMPUP.Controls.Add(this.welrevexRadioButtonVRUP0);
			this.welrevexGroupBoxRAMPUP.Location = new System.Drawing.Point(11, 116);
			this.welrevexGroupBoxRAMPUP.Name = "welrevexGroupBoxRAMPUP";
			this.welrevexGroupBoxRAMPUP.Size = new System.Drawing.Size(158, 94);
			this.welrevexGroupBoxRAMPUP.TabIndex = 38;
			this.welrevexGroupBoxRAMPUP.TabStop = false;
			this.welrevexGroupBoxRAMPUP.Text = "Ramping Up";
			// 
			// welrevexRadioButtonVRUP1
			// 
			this.welrevexRadioButtonVRUP1.AutoSize = true;
			this.welrevexRadioButtonVRUP1.Location = new System.Drawing.Point(12, 63);
			this.welrevexRadioButtonVRUP1.Name = "welrevexRadioButtonVRUP1";
			this.welrevexRadioButtonVRUP1.Size = new System.Drawing.Size(83, 21);
			this.welrevexRadioButtonVRUP1.TabIndex = 1;
			this.welrevexRadioButtonVRUP1.TabStop = true;
			this.welrevexRadioButtonVRUP1.Tag = "SPK_VOL_RMPUP_BYPASS";
			this.welrevexRadioButtonVRUP1.Text = "Disabled";
			this.welrevexRadioButtonVRUP1.UseVisualStyleBackColor = true;
			// 
			// welrevexRadioButtonVRUP0
			// 
			this.welrevexRadioButtonVRUP0.AutoSize = true;
			this.welrevexRadioButtonVRUP0.Location = new System.Drawing.Point(12, 31);
			this.welrevexRadioButtonVRUP0.Name = "welrevexRadioButtonVRUP0";
			this.welrevexRadioButtonVRUP0.Size = new System.Drawing.Size(79, 21);
			this.welrevexRadioButtonVRUP0.TabIndex = 0;
			this.welrevexRadioButtonVRUP0.TabStop = true;
			this.welrevexRadioButtonVRUP0.Tag = "SPK_VOL_RMPUP_BYPASS";
			this.welrevexRadioButtonVRUP0.Text = "Enabled";
			this.welrevexRadioButtonVRUP0.UseVisualStyleBackColor = true;
			// 
			// welrevexGroupBoxRAMPDOWN
			// 
			this.welrevexGroupBoxRAMPDOWN.BackgroundColor = System.Drawing.Color.White;
			this.welrevexGroupBoxRAMPDOWN.Controls.Add(this.welrevexRadioButtonVDN1);
			this.welrevexGroupBoxRAMPDOWN.Controls.Add(this.welrevexRadioButtonVDN0);
			this.welrevexGroupBoxRAMPDOWN.Location = new System.Drawing.Point(175, 116);
			this.welrevexGroupBoxRAMPDOWN.Name = "welrevexGroupBoxRAMPDOWN";
			this.welrevexGroupBoxRAMPDOWN.Size = new System.Drawing.Size(158, 94);
			this.welrevexGroupBoxRAMPDOWN.TabIndex = 37;
			this.welrevexGroupBoxRAMPDOWN.TabStop = false;
			this.welrevexGroupBoxRAMPDOWN.Text = "Ramping Down";
			// 
			// welrevexRadioButtonVDN1
			// 
			this.welrevexRadioButtonVDN1.AutoSize = true;
			this.welrevexRadioButtonVDN1.Location = new System.Drawing.Point(12, 63);
			this.welrevexRadioButtonVDN1.Name = "welrevexRadioButtonVDN1";
			this.welrevexRadioButtonVDN1.Size = new System.Drawing.Size(83, 21);
			this.welrevexRadioButtonVDN1.TabIndex = 1;
			this.welrevexRadioButtonVDN1.TabStop = true;
			this.welrevexRadioButtonVDN1.Tag = "SPK_VOL_RMPDN_BYPASS";
			this.welrevexRadioButtonVDN1.Text = "Disabled";
			this.welrevexRadioButtonVDN1.UseVisualStyleBackColor = true;
			// 
			// welrevexRadioButtonVDN0
			// 
			this.welrevexRadioButtonVDN0.AutoSize = true;
			this.welrevexRadioButtonVDN0.Location = new System.Drawing.Point(12, 31);
			this.welrevexRadioButtonVDN0.Name = "welrevexRadioButtonVDN0";
			this.welrevexRadioButtonVDN0.Size = new System.Drawing.Size(79, 21);
			this.welrevexRadioButtonVDN0.TabIndex = 0;
			this.welrevexRadioButtonVDN0.TabStop = true;
			this.welrevexRadioButtonVDN0.Tag = "SPK_VOL_RMPDN_BYPASS";
			this.welrevexRadioButtonVDN0.Text = "Enabled";
			this.welrevexRadioButtonVDN0.UseVisualStyleBackColor = true;
			// 
			// welrevexGroupBoxVOL
			// 
			this.welrevexGroupBoxVOL.BackgroundColor = System.Drawing.Color.White;
			this.welrevexGroupBoxVOL.Controls.Add(this.labelVolume);
			this.welrevexGroupBoxVOL.Controls.Add(this.label7);
			this.welrevexGroupBoxVOL.Controls.Add(this.label6);
			this.welrevexGroupBoxVOL.Controls.Add(this.welrevexHTrackBarDVOL);
			this.welrevexGroupBoxVOL.Location = new System.Drawing.Point(11, 14);
			this.welrevexGroupBoxVOL.Name = "welrevexGroupBoxVOL";
			this.welrevexGroupBoxVOL.Size = new System.Drawing.Size(700, 94);
			this.welrevexGroupBoxVOL.TabIndex = 35;
			this.welrevexGroupBoxVOL.TabStop = false;
			this.welrevexGroupBoxVOL.Tag = "DSM_VOL_CTRL";
			this.welrevexGroupBoxVOL.Text = "Digital Volume";
			// 
			// labelVolume
			// 
			this.labelVolume.AutoSize = true;
			this.labelVolume.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.labelVolume.Location = new System.Drawing.Point(340, 68);
			this.labelVolume.Name = "labelVolume";
			this.labelVolume.Size = new System.Drawing.Size(34, 17);
			this.labelVolume.TabIndex = 21;
			this.labelVolume.Text = "0dB";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(658, 60);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(34, 17);
			this.label7.TabIndex = 20;
			this.label7.Text = "0dB";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 60);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(39, 17);
			this.label6.TabIndex = 19;
			this.label6.Text = "Mute";
			// 
			// welrevexHTrackBarDVOL
			// 
			this.welrevexHTrackBarDVOL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.welrevexHTrackBarDVOL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.welrevexHTrackBarDVOL.LargeChange = 0;
			this.welrevexHTrackBarDVOL.Location = new System.Drawing.Point(13, 27);
			this.welrevexHTrackBarDVOL.Maximum = 127;
			this.welrevexHTrackBarDVOL.Name = "welrevexHTrackBarDVOL";
			this.welrevexHTrackBarDVOL.Size = new System.Drawing.Size(679, 30);
			this.welrevexHTrackBarDVOL.SmallChange = 1;
			this.welrevexHTrackBarDVOL.TabIndex = 18;
			this.welrevexHTrackBarDVOL.Tag = "SPK_VOL";
			this.welrevexHTrackBarDVOL.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.welrevexHTrackBarDVOL.ValuesMirror = true;
			// 
			// VOLForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(722, 222);
			this.Controls.Add(this.welrevexGroupBoxRAMPUP);
			this.Controls.Add(this.welrevexGroupBoxRAMPDOWN);
			this.Controls.Add(this.welrevexGroupBoxVOL);
			this.Name = "VOLForm";
			this.Text = "Volume";
			this.welrevexGroupBoxRAMPUP.ResumeLayout(false);
			this.welrevexGroupBoxRAMPUP.PerformLayout();
			this.welrevexGroupBoxRAMPDOWN.ResumeLayout(false);
			this.welrevexGroupBoxRAMPDOWN.PerformLayout();
			this.welrevexGroupBoxVOL.ResumeLayout(false);
			this.welrevexGroupBoxVOL.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
