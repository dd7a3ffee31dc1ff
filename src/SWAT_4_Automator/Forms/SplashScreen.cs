using System;
using System.Drawing;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Names the program while it starts
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            //Paint now, the message loop only starts with the main window
            if (Visible)
                Refresh();
        }

        #region Designer

        private void InitializeComponent()
        {
            Label lblName = new Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            lblName.Dock = DockStyle.Fill;
            lblName.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            lblName.ForeColor = Color.White;
            lblName.Text = Application.ProductName;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SplashScreen
            // 
            this.BackColor = Color.Black;
            this.ClientSize = new Size(400, 150);
            this.Controls.Add(lblName);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
