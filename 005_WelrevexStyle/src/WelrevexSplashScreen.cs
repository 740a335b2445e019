using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelrevexStyle
{
    /// <summary>
    /// Body of the splash and About screens: version and copyright lines, a notice for
    /// third-party parts, and the "do not show again" check box.
    /// </summary>
    [ToolboxBitmap(typeof(UserControl))]
    public class WelrevexSplashScreen : UserControl
    {
        /// <summary>
        /// Third-party notice. The host fills and formats it (links, colours) itself.
        /// </summary>
        public RichTextBox nonWelrevexCopyrightLbl;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelNonWelrevexCopyright;
        private WelrevexCheckBox welrevexCheckBoxDisableSplash;

        /// <summary>
        /// Raised when the user clicks the check box. The sender is the WelrevexCheckBox, already
        /// holding its new Checked state.
        /// </summary>
        public event EventHandler DisableSplashScreenClicked;

        public WelrevexSplashScreen()
        {
            InitializeComponent();
        }

        public string VersionString
        {
            get { return labelVersion.Text; }
            set { labelVersion.Text = value; }
        }

        public string CopyrightString
        {
            get { return labelCopyright.Text; }
            set { labelCopyright.Text = value; }
        }

        /// <summary>
        /// A plain-text third-party notice, shown in its own label under nonWelrevexCopyrightLbl,
        /// so setting it leaves the rich text alone.
        /// </summary>
        public string NonWelrevexCopyrightString
        {
            get { return labelNonWelrevexCopyright.Text; }
            set { labelNonWelrevexCopyright.Text = value; }
        }

        public bool Checked
        {
            get { return welrevexCheckBoxDisableSplash.Checked; }
            set { welrevexCheckBoxDisableSplash.Checked = value; }
        }

        private void welrevexCheckBoxDisableSplash_Click(object sender, EventArgs e)
        {
            DisableSplashScreenClicked?.Invoke(sender, e);
        }

        private void InitializeComponent()
        {
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.nonWelrevexCopyrightLbl = new RichTextBox();
            this.labelNonWelrevexCopyright = new Label();
            this.welrevexCheckBoxDisableSplash = new WelrevexCheckBox();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelVersion.Location = new Point(12, 12);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(396, 20);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCopyright.Location = new Point(12, 36);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(396, 20);
            // 
            // nonWelrevexCopyrightLbl
            // 
            this.nonWelrevexCopyrightLbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nonWelrevexCopyrightLbl.BackColor = Color.White;
            this.nonWelrevexCopyrightLbl.BorderStyle = BorderStyle.None;
            this.nonWelrevexCopyrightLbl.Location = new Point(12, 60);
            this.nonWelrevexCopyrightLbl.Name = "nonWelrevexCopyrightLbl";
            this.nonWelrevexCopyrightLbl.ReadOnly = true;
            this.nonWelrevexCopyrightLbl.ScrollBars = RichTextBoxScrollBars.None;
            this.nonWelrevexCopyrightLbl.Size = new Size(396, 36);
            this.nonWelrevexCopyrightLbl.TabStop = false;
            // 
            // labelNonWelrevexCopyright
            // 
            this.labelNonWelrevexCopyright.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelNonWelrevexCopyright.Location = new Point(12, 100);
            this.labelNonWelrevexCopyright.Name = "labelNonWelrevexCopyright";
            this.labelNonWelrevexCopyright.Size = new Size(396, 20);
            // 
            // welrevexCheckBoxDisableSplash
            // 
            this.welrevexCheckBoxDisableSplash.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.welrevexCheckBoxDisableSplash.AutoSize = true;
            this.welrevexCheckBoxDisableSplash.Location = new Point(12, 132);
            this.welrevexCheckBoxDisableSplash.Name = "welrevexCheckBoxDisableSplash";
            this.welrevexCheckBoxDisableSplash.TabIndex = 0;
            this.welrevexCheckBoxDisableSplash.Text = "Do not show this screen at start-up";
            this.welrevexCheckBoxDisableSplash.Click += new EventHandler(this.welrevexCheckBoxDisableSplash_Click);
            // 
            // WelrevexSplashScreen
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.nonWelrevexCopyrightLbl);
            this.Controls.Add(this.labelNonWelrevexCopyright);
            this.Controls.Add(this.welrevexCheckBoxDisableSplash);
            this.Name = "WelrevexSplashScreen";
            this.Size = new Size(420, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
