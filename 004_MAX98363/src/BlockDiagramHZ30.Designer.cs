namespace MAX98363
{
    partial class BlockDiagramHZ30
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Public access to the address label.
        /// </summary>
        public System.Windows.Forms.Label labelAddr;

        /// <summary>
        /// The block diagram panel.
        /// </summary>
        private System.Windows.Forms.Panel panelRoute;

        // Each block in the Panel needs a corresponding Picture Box control on the form
        public System.Windows.Forms.PictureBox pictureBoxPlayback;
        public System.Windows.Forms.PictureBox pictureBoxDAC;
        public System.Windows.Forms.PictureBox pictureBoxSPK;
        public System.Windows.Forms.PictureBox pictureBoxVolume;
        public System.Windows.Forms.PictureBox pictureBoxSW;
        public System.Windows.Forms.PictureBox pictureBoxCMON;
        public System.Windows.Forms.PictureBox pictureBoxLDO;
        public System.Windows.Forms.PictureBox pictureBoxSWMstr;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockDiagramHZ30));
            this.panelRoute = new System.Windows.Forms.Panel();
            this.pictureBoxCMON = new System.Windows.Forms.PictureBox();
            this.pictureBoxLDO = new System.Windows.Forms.PictureBox();
            this.pictureBoxDAC = new System.Windows.Forms.PictureBox();
            this.pictureBoxSPK = new System.Windows.Forms.PictureBox();
            this.pictureBoxVolume = new System.Windows.Forms.PictureBox();
            this.labelAddr = new System.Windows.Forms.Label();
            this.pictureBoxPlayback = new System.Windows.Forms.PictureBox();
            this.pictureBoxSW = new System.Windows.Forms.PictureBox();
            this.pictureBoxSWMstr = new System.Windows.Forms.PictureBox();
            this.panelRoute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCMON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLDO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSPK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlayback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSWMstr)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRoute
            // 
            this.panelRoute.BackColor = System.Drawing.Color.Transparent;
            this.panelRoute.BackgroundImage = global::MAX98363.Properties.Resources.MAX98363AB_block_diagram_NoBlocks;
            resources.ApplyResources(this.panelRoute, "panelRoute");
            this.panelRoute.Controls.Add(this.pictureBoxCMON);
            this.panelRoute.Controls.Add(this.pictureBoxLDO);
            this.panelRoute.Controls.Add(this.pictureBoxDAC);
            this.panelRoute.Controls.Add(this.pictureBoxSPK);
            this.panelRoute.Controls.Add(this.pictureBoxVolume);
            this.panelRoute.Controls.Add(this.labelAddr);
            this.panelRoute.Controls.Add(this.pictureBoxPlayback);
            this.panelRoute.Controls.Add(this.pictureBoxSW);
            this.panelRoute.Name = "panelRoute";
            // 
            // pictureBoxCMON
            // 
            this.pictureBoxCMON.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCMON.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCMON.Image = global::MAX98363.ImagesInteractive.CMON_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxCMON, "pictureBoxCMON");
            this.pictureBoxCMON.Name = "pictureBoxCMON";
            this.pictureBoxCMON.TabStop = false;
            this.pictureBoxCMON.Tag = "CMON_EN";
            this.pictureBoxCMON.Click += new System.EventHandler(this.pictureBoxToggle_Click);
            // 
            // pictureBoxLDO
            // 
            this.pictureBoxLDO.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLDO.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxLDO.Image = global::MAX98363.ImagesStatic.LDO_StaticDisabled;
            resources.ApplyResources(this.pictureBoxLDO, "pictureBoxLDO");
            this.pictureBoxLDO.Name = "pictureBoxLDO";
            this.pictureBoxLDO.TabStop = false;
            this.pictureBoxLDO.Tag = "DVDDIO_LDO_EN";
            // 
            // pictureBoxDAC
            // 
            this.pictureBoxDAC.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDAC.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxDAC.Image = global::MAX98363.ImagesStatic.DAC_StaticDisabled;
            resources.ApplyResources(this.pictureBoxDAC, "pictureBoxDAC");
            this.pictureBoxDAC.Name = "pictureBoxDAC";
            this.pictureBoxDAC.TabStop = false;
            this.pictureBoxDAC.Tag = "";
            // 
            // pictureBoxSPK
            // 
            this.pictureBoxSPK.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSPK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSPK.Image = global::MAX98363.ImagesInteractive.AMP_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxSPK, "pictureBoxSPK");
            this.pictureBoxSPK.Name = "pictureBoxSPK";
            this.pictureBoxSPK.TabStop = false;
            this.pictureBoxSPK.Tag = "AMPForm";
            this.pictureBoxSPK.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxVolume
            // 
            this.pictureBoxVolume.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxVolume.Image = global::MAX98363.ImagesInteractive.VOL_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxVolume, "pictureBoxVolume");
            this.pictureBoxVolume.Name = "pictureBoxVolume";
            this.pictureBoxVolume.TabStop = false;
            this.pictureBoxVolume.Tag = "VOLForm";
            this.pictureBoxVolume.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // labelAddr
            // 
            this.labelAddr.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAddr, "labelAddr");
            this.labelAddr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.labelAddr.Name = "labelAddr";
            // 
            // pictureBoxPlayback
            // 
            this.pictureBoxPlayback.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPlayback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPlayback.Image = global::MAX98363.ImagesInteractive.PLBK_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxPlayback, "pictureBoxPlayback");
            this.pictureBoxPlayback.Name = "pictureBoxPlayback";
            this.pictureBoxPlayback.TabStop = false;
            this.pictureBoxPlayback.Tag = "PlaybackForm";
            this.pictureBoxPlayback.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxSW
            // 
            this.pictureBoxSW.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSW.Image = global::MAX98363.ImagesInteractive.SW_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxSW, "pictureBoxSW");
            this.pictureBoxSW.Name = "pictureBoxSW";
            this.pictureBoxSW.TabStop = false;
            this.pictureBoxSW.Tag = "SWInterfaceForm";
            this.pictureBoxSW.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxSWMstr
            // 
            this.pictureBoxSWMstr.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSWMstr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSWMstr.Image = global::MAX98363.ImagesInteractive.SW_MST_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxSWMstr, "pictureBoxSWMstr");
            this.pictureBoxSWMstr.Name = "pictureBoxSWMstr";
            this.pictureBoxSWMstr.TabStop = false;
            this.pictureBoxSWMstr.Tag = "SWMstrForm";
            this.pictureBoxSWMstr.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // BlockDiagramHZ30
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pictureBoxSWMstr);
            this.Controls.Add(this.panelRoute);
            this.Name = "BlockDiagramHZ30";
            this.panelRoute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCMON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLDO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSPK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlayback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSWMstr)).EndInit();
            this.ResumeLayout(false);

        } // InitializeComponent

        #endregion //Component Designer generated code
    } // class BlockDiagramHZ30
} // namespace
