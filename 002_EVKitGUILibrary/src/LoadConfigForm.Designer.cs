namespace EVKitGUILibrary
{
    partial class LoadConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private WelrevexStyle.WelrevexGroupBox welrevexGroupBoxPreLoad;
        public WelrevexStyle.WelrevexComboBox welrevexComboBoxConfigFiles;
        public WelrevexStyle.WelrevexButton welrevexButtonPreLoad;
        private WelrevexStyle.WelrevexButton welrevexButtonBrowse;
        private WelrevexStyle.WelrevexButton welrevexButtonCancel;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.welrevexGroupBoxPreLoad = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexComboBoxConfigFiles = new WelrevexStyle.WelrevexComboBox();
            this.welrevexButtonPreLoad = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonBrowse = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonCancel = new WelrevexStyle.WelrevexButton();
            this.welrevexGroupBoxPreLoad.SuspendLayout();
            this.SuspendLayout();
            // 
            // welrevexGroupBoxPreLoad
            // 
            this.welrevexGroupBoxPreLoad.Controls.Add(this.welrevexComboBoxConfigFiles);
            this.welrevexGroupBoxPreLoad.Controls.Add(this.welrevexButtonPreLoad);
            this.welrevexGroupBoxPreLoad.Location = new System.Drawing.Point(12, 12);
            this.welrevexGroupBoxPreLoad.Name = "welrevexGroupBoxPreLoad";
            this.welrevexGroupBoxPreLoad.Size = new System.Drawing.Size(360, 64);
            this.welrevexGroupBoxPreLoad.TabIndex = 0;
            this.welrevexGroupBoxPreLoad.TabStop = false;
            this.welrevexGroupBoxPreLoad.Text = "Preloaded Configurations";
            // 
            // welrevexComboBoxConfigFiles
            // 
            this.welrevexComboBoxConfigFiles.BackColor = System.Drawing.Color.White;
            this.welrevexComboBoxConfigFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.welrevexComboBoxConfigFiles.Location = new System.Drawing.Point(10, 26);
            this.welrevexComboBoxConfigFiles.Name = "welrevexComboBoxConfigFiles";
            this.welrevexComboBoxConfigFiles.Size = new System.Drawing.Size(230, 24);
            this.welrevexComboBoxConfigFiles.TabIndex = 0;
            // 
            // welrevexButtonPreLoad
            // 
            this.welrevexButtonPreLoad.Location = new System.Drawing.Point(250, 24);
            this.welrevexButtonPreLoad.Name = "welrevexButtonPreLoad";
            this.welrevexButtonPreLoad.Size = new System.Drawing.Size(100, 28);
            this.welrevexButtonPreLoad.TabIndex = 1;
            this.welrevexButtonPreLoad.Text = "Load";
            this.welrevexButtonPreLoad.Click += new System.EventHandler(this.welrevexButtonPreLoad_Click);
            // 
            // welrevexButtonBrowse
            // 
            this.welrevexButtonBrowse.Location = new System.Drawing.Point(12, 88);
            this.welrevexButtonBrowse.Name = "welrevexButtonBrowse";
            this.welrevexButtonBrowse.Size = new System.Drawing.Size(160, 28);
            this.welrevexButtonBrowse.TabIndex = 1;
            this.welrevexButtonBrowse.Text = "Load User File...";
            this.welrevexButtonBrowse.Click += new System.EventHandler(this.welrevexButtonBrowse_Click);
            // 
            // welrevexButtonCancel
            // 
            this.welrevexButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.welrevexButtonCancel.Location = new System.Drawing.Point(272, 88);
            this.welrevexButtonCancel.Name = "welrevexButtonCancel";
            this.welrevexButtonCancel.Size = new System.Drawing.Size(100, 28);
            this.welrevexButtonCancel.TabIndex = 2;
            this.welrevexButtonCancel.Text = "Cancel";
            // 
            // LoadConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.welrevexButtonCancel;
            this.ClientSize = new System.Drawing.Size(384, 128);
            this.Controls.Add(this.welrevexGroupBoxPreLoad);
            this.Controls.Add(this.welrevexButtonBrowse);
            this.Controls.Add(this.welrevexButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Load Configuration File";
            this.welrevexGroupBoxPreLoad.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
