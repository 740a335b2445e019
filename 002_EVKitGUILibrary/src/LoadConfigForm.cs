using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Asks which configuration File > Load should read: a preloaded one embedded in the program, or a user
    /// file. The caller reads fType, resFileName and userFileName after ShowDialog().
    /// </summary>
    public partial class LoadConfigForm : Form
    {
        public enum FileType { canceledByUser, resourceFile, userFile }

        public FileType fType = FileType.canceledByUser;
        /// <summary>
        /// Full manifest name of the chosen embedded configuration.
        /// </summary>
        public string resFileName;
        public string userFileName;

        public LoadConfigForm()
        {
            InitializeComponent();
        }

        private static string ConfigExtension => Application.ProductName.Replace("MAX", "");

        private void welrevexButtonPreLoad_Click(object sender, EventArgs e)
        {
            if (welrevexComboBoxConfigFiles.SelectedItem == null)
            { return; }

            // The combo box lists segments 2 and 3 of each embedded name (EVKitGUI.SetupLoadForm), but the
            // stream is opened by the full manifest name, so it is looked up again here.
            string item = welrevexComboBoxConfigFiles.SelectedItem.ToString();
            resFileName = Assembly.GetEntryAssembly().GetManifestResourceNames()
                .Where(x => x.EndsWith("." + ConfigExtension))
                .FirstOrDefault(x => x.Split('.').Length > 3 && x.Split('.')[2] + "." + x.Split('.')[3] == item);
            fType = FileType.resourceFile;
            DialogResult = DialogResult.OK;
        }

        private void welrevexButtonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Load Configuration File";
                openFileDialog.Filter = string.Format("{0} configuration files (*.{1};*.{1}t)|*.{1};*.{1}t|All files (*.*)|*.*", Application.ProductName, ConfigExtension);
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                { return; }
                userFileName = openFileDialog.FileName;
            }
            fType = FileType.userFile;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The form is reused for every load, so any close other than a file choice (Cancel, the close box)
        /// reports a cancel.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            { fType = FileType.canceledByUser; }
            base.OnFormClosing(e);
        }
    }
}
