/*
 * A fixed dialog whose close path depends on EnableTimer, which must be set before the form is
 * shown: the Shown handler then starts a 2.5-second timer, otherwise closing is left to the OK
 * button, which starts hidden and is public for the caller to show.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Start-up splash and Help > About dialog. With EnableTimer it closes itself after a short
    /// time; without it, it waits for the OK button.
    /// </summary>
    public class SplashScreenForm : Form
    {
        public Label labelAppName;
        public WelrevexStyle.WelrevexSplashScreen welrevexSplashScreen;
        public WelrevexStyle.WelrevexButton btn_OK;
        private Timer timerClose;
        private IContainer components;

        public SplashScreenForm()
        {
            InitializeComponent();
        }

        public bool EnableTimer { get; set; }

        private void SplashScreenForm_Shown(object sender, EventArgs e)
        {
            // Checked only once, at Shown, so changing EnableTimer afterwards has no effect.
            if (EnableTimer)
                timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer fires only once.
            timerClose.Stop();
            Close();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns timerClose, so disposing it releases the timer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelAppName = new System.Windows.Forms.Label();
            this.welrevexSplashScreen = new WelrevexStyle.WelrevexSplashScreen();
            this.btn_OK = new WelrevexStyle.WelrevexButton();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelAppName
            // 
            this.labelAppName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAppName.Location = new System.Drawing.Point(12, 12);
            this.labelAppName.Name = "labelAppName";
            this.labelAppName.Size = new System.Drawing.Size(420, 30);
            this.labelAppName.TabIndex = 0;
            this.labelAppName.Text = "EVKit Software";
            // 
            // welrevexSplashScreen
            // 
            this.welrevexSplashScreen.Location = new System.Drawing.Point(12, 48);
            this.welrevexSplashScreen.Name = "welrevexSplashScreen";
            this.welrevexSplashScreen.Size = new System.Drawing.Size(420, 160);
            this.welrevexSplashScreen.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(352, 214);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(80, 28);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Visible = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 2500;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // SplashScreenForm
            // 
            this.AcceptButton = this.btn_OK;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(444, 254);
            this.Controls.Add(this.labelAppName);
            this.Controls.Add(this.welrevexSplashScreen);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreenForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Shown += new System.EventHandler(this.SplashScreenForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
