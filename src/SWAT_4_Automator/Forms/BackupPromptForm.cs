/*
 * Asks whether to copy the game's ini files into Backups before any changes are made. Yes copies
 * the top-level *.ini files of both given directories into Backups/Content and
 * Backups/ContentExpansion under the working directory, skipping files already backed up. It then
 * reports the outcome through NotificationForm and sets DialogResult.Yes. No sets DialogResult.No
 * and copies nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Offers to back up the ini files of SWAT 4 and of its expansion into Backups
    /// </summary>
    public class BackupPromptForm : Form
    {
        readonly string _systemDir;
        readonly string _expDir;

        /// <param name="systemDir">Content/System, or empty where it is absent</param>
        /// <param name="expDir">ContentExpansion/System, or empty where it is absent</param>
        public BackupPromptForm(string systemDir, string expDir)
        {
            _systemDir = systemDir;
            _expDir = expDir;
            InitializeComponent();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                // Both copies share one try, so an exception in the first skips the second, and
                // only that exception's message is shown.
                BackupIniFiles(_systemDir, Path.Combine("Backups", "Content"));
                BackupIniFiles(_expDir, Path.Combine("Backups", "ContentExpansion"));
                NotificationForm.AddNotification("Your ini files were backed up to Backups", NotificationForm.NotifyType.Success);
            }
            catch (Exception ex)
            {
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
            }
            // Set after the catch as well, so the caller gets Yes whether or not the copying
            // succeeded.
            DialogResult = DialogResult.Yes;
        }

        static void BackupIniFiles(string fromDir, string toDir)
        {
            // An empty path marks an absent directory, which has nothing to copy.
            if (fromDir.Length == 0)
                return;

            Directory.CreateDirectory(toDir);
            foreach (var file in Directory.GetFiles(fromDir, "*.ini"))
            {
                //keep the first backup, as the splash scenes are kept
                var toPath = Path.Combine(toDir, Path.GetFileName(file));
                // An existing backup is never overwritten, so repeated runs keep the earliest copy
                // of each file.
                if (!File.Exists(toPath))
                    File.Copy(file, toPath);
            }
        }

        #region Designer

        private Button btnYes;
        private Button btnNo;

        private void InitializeComponent()
        {
            Label lblQuestion = new Label();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.SuspendLayout();
            // 
            // lblQuestion
            // 
            lblQuestion.Location = new Point(12, 12);
            lblQuestion.Size = new Size(296, 45);
            lblQuestion.Text = "Would you like to back up your SWAT 4 ini files before making any changes?";
            // 
            // btnYes
            // 
            this.btnYes.Location = new Point(152, 62);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(75, 23);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(233, 62);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(75, 23);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            // 
            // BackupPromptForm
            // 
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(320, 97);
            this.Controls.Add(lblQuestion);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupPromptForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Backup";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
