/*
 * Displays text read from a stream in a read-only, docked, monospaced box filling a 640 by 480
 * client area centred on screen.
 */
using System.IO;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Shows the release notes text. A null stream (no embedded notes) shows a short message.
    /// </summary>
    public class ReleaseNotesForm : Form
    {
        private RichTextBox richTextBoxNotes;

        public ReleaseNotesForm(Stream textStream)
        {
            InitializeComponent();
            if (textStream == null)
            {
                richTextBoxNotes.Text = "No release notes are available.";
                return;
            }
            // Disposing the reader also closes textStream, so the form takes ownership of the
            // stream it is given.
            using (StreamReader reader = new StreamReader(textStream))
            {
                richTextBoxNotes.Text = reader.ReadToEnd();
            }
        }

        private void InitializeComponent()
        {
            this.richTextBoxNotes = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBoxNotes
            // 
            this.richTextBoxNotes.BackColor = System.Drawing.Color.White;
            this.richTextBoxNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxNotes.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxNotes.Name = "richTextBoxNotes";
            this.richTextBoxNotes.ReadOnly = true;
            this.richTextBoxNotes.TabIndex = 0;
            // 
            // ReleaseNotesForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.richTextBoxNotes);
            this.Name = "ReleaseNotesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Release Notes";
            this.ResumeLayout(false);
        }
    }
}
