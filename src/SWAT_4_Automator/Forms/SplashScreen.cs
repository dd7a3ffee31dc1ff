/*
 * Shows a borderless black window, centred on screen, with the product name drawn in white in its
 * middle.
 */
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

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);

            //Paint now, the message loop only starts with the main window
            if (value)
            {
                // DoEvents handles pending messages, and Refresh repaints at once, so the name
                // appears before any message loop runs.
                Application.DoEvents();
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Uses the form's 20-point bold font and white ForeColor, centred both ways in the
            // client area.
            TextRenderer.DrawText(e.Graphics, Application.ProductName, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        #region Designer

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashScreen
            // 
            this.BackColor = Color.Black;
            this.ClientSize = new Size(400, 150);
            this.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
