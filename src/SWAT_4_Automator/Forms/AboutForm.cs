/*
 * Shows a fixed-size dialog whose title and centred label are built from the application's product
 * name and version; OK sets DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Names the program and its version
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        #region Designer

        private void InitializeComponent()
        {
            Label lblName = new Label();
            Button btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            lblName.Location = new Point(12, 12);
            lblName.Size = new Size(296, 60);
            lblName.Text = Application.ProductName + "\nVersion " + Application.ProductVersion;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(122, 80);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(320, 115);
            this.Controls.Add(lblName);
            this.Controls.Add(btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About " + Application.ProductName;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
