/*
 * Displays the game's .bmp screenshots as resizable previews in a layout panel, and lets the user
 * delete them or move them into a folder under My Pictures. Loading reads either the base game's
 * Content\System folder or the expansion's ContentExpansion\System folder under the SwatDir
 * setting, builds one ScreenshotDisplay per file and reports the result through NotificationForm.
 * All previews share one size kept in _previewSize, which the track bar, panel resizing and the
 * ScreenshotWidth property change, with height always three quarters of width, rounded. Each
 * change is pushed to every preview by UpdateScreenshotSizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SelnoNex.ExtendedControls;

namespace SWAT_4_Automator
{
    public class ScreenshotControl : UserControl
    {
        /// <summary>
        /// Starts at 400 by 300, the same 4:3 ratio that the resize code keeps.
        /// </summary>
        Size _previewSize = new Size(400, 300);

        public ScreenshotControl()
        {
            InitializeComponent();
        }

        #region Private Methods

        private void btnSwat_Click(object sender, EventArgs e)
        {
            LoadScreenshotsFromSWAT4(false);
        }

        private void btnSwatTSS_Click(object sender, EventArgs e)
        {
            LoadScreenshotsFromSWAT4(true);
        }

        /// <summary>
        /// Sets LoadImagesFromTSS before loading and stores the choice in the
        /// LoadScreenshotsFromTSS setting afterward, even when loading ended in a warning or error
        /// notification.
        /// </summary>
        public void LoadScreenshotsFromSWAT4(bool isTSS)
        {
            LoadImagesFromTSS = isTSS;

            String swatDir = String.Empty;
            if (isTSS)
            {
                swatDir = Path.Combine(Properties.Settings.Default.SwatDir, "ContentExpansion", "System");
            }
            else
            {
                swatDir = Path.Combine(Properties.Settings.Default.SwatDir, "Content", "System");
            }

            LoadImages(swatDir);

            Properties.Settings.Default.LoadScreenshotsFromTSS = isTSS;
        }

        /// <summary>
        /// Failures such as a missing folder end in an error notification instead of an exception,
        /// since Directory.GetFiles throws for a folder that doesn't exist.
        /// </summary>
        void LoadImages(String dir)
        {
            try
            {
                string[] images = Directory.GetFiles(dir, "*.bmp");
                if (images.Length.Equals(0))
                {
                    // Path.GetDirectoryName drops the last segment, so for a folder ending in
                    // Content\System the message names the Content folder.
                    NotificationForm.AddNotification("No images in " + Path.GetDirectoryName(dir), NotificationForm.NotifyType.Warning);
                    return;
                }

                // Previews are collected first and passed to the panel in one call.
                List<Control> lstControls = new List<Control>();

                foreach (string image in images)
                {
                    ScreenshotDisplay screenshotCtrl = new ScreenshotDisplay();
                    screenshotCtrl.FileName = image;
                    screenshotCtrl.Size = _previewSize;
                    lstControls.Add(screenshotCtrl);
                }

                pnlLayout.AddControlsAndLayout(lstControls.ToArray());

                String notification = images.Length.ToString() + " Images loaded from " + Path.GetDirectoryName(dir);
                NotificationForm.AddNotification(notification, NotificationForm.NotifyType.Success);
            }
            catch (Exception except)
            {
                NotificationForm.AddNotification(except.Message, NotificationForm.NotifyType.Error);
            }
        }

        /// <summary>
        /// Suspending layout while every control is resized, then laying out once, keeps each size
        /// change from re-laying out the panel.
        /// </summary>
        void UpdateScreenshotSizes()
        {

            pnlLayout.SuspendLayout();

            foreach (Control ctrl in pnlLayout.Controls)
            {
                ctrl.Size = _previewSize;
            }

            pnlLayout.LayoutControls();

            pnlLayout.ResumeLayout();
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Deletes files in both the base game and expansion folders regardless of which was
            // loaded, skipping a folder that doesn't exist.
            string swatScreenPath = Path.Combine(Properties.Settings.Default.SwatDir, "Content", "System");
            string tssScreenPath = Path.Combine(Properties.Settings.Default.SwatDir, "ContentExpansion", "System");

            if (Directory.Exists(swatScreenPath))
                this.DeleteAllScreenShots(swatScreenPath);

            if (Directory.Exists(tssScreenPath))
                this.DeleteAllScreenShots(tssScreenPath);

            // Disposing a control removes it from its parent's collection, so index 0 is always
            // the next remaining preview and the loop ends when none are left.
            while (pnlLayout.Controls.Count > 0)
                pnlLayout.Controls[0].Dispose();
        }

        void DeleteAllScreenShots(String dir)
        {
            try
            {
                string[] screenShot = Directory.GetFiles(dir, "*.bmp");

                // A failure on any file stops the loop, leaving the rest in place, and reports the
                // error instead of the success message.
                foreach (string image in screenShot)
                {
                    File.Delete(image);
                }

                String notification = "All screenshots deleted in " + Path.GetDirectoryName(dir);
                NotificationForm.AddNotification(notification, NotificationForm.NotifyType.Success);
            }

            catch (Exception except)
            {
                NotificationForm.AddNotification(except.Message, NotificationForm.NotifyType.Error);
            }
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            string swatScreenPath = Path.Combine(Properties.Settings.Default.SwatDir, "Content", "System");
            string tssScreenPath = Path.Combine(Properties.Settings.Default.SwatDir, "ContentExpansion", "System");
            string myPicturesPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            // GetFolderPath returns an empty string when the folder can't be found.
            if (string.IsNullOrEmpty(myPicturesPath))
                NotificationForm.AddNotification("\"My Pictures\" was not found", NotificationForm.NotifyType.Error);
            else
            {
                // The trailing separator lets file names be appended by plain concatenation below.
                myPicturesPath = Path.Combine(myPicturesPath, "SWAT4 Screenshots") + Path.DirectorySeparatorChar;

                if (!Directory.Exists(myPicturesPath))
                    Directory.CreateDirectory(myPicturesPath);

                List<string> files = new List<string>();
                // Set by any failed file so the final success notification is skipped; the
                // remaining files are still processed.
                bool error = false;

                //Add files from base game and TSS
                if (Directory.Exists(swatScreenPath))
                    files.AddRange(Directory.GetFiles(swatScreenPath, "*.bmp"));
                if (Directory.Exists(tssScreenPath))
                    files.AddRange(Directory.GetFiles(tssScreenPath, "*.bmp"));

                pnlLayout.SuspendLayout();

                foreach (string path in files)
                {
                    try
                    {
                        //If the image already exists in the destination, move it just change the name slightly
                        string target = myPicturesPath + Path.GetFileName(path);
                        // The numbered suffix starts at 2: if shot.bmp and shot (2).bmp both
                        // exist, the file is saved as shot (3).bmp.
                        for (int copy = 2; File.Exists(target); copy++)
                            target = myPicturesPath + Path.GetFileNameWithoutExtension(path) + " (" + copy + ").bmp";
                        File.Move(path, target);

                        //Remove it from the preview
                        for (int i = 0; i < pnlLayout.Controls.Count; i++)
                        {
                            ScreenshotDisplay display = pnlLayout.Controls[i] as ScreenshotDisplay;

                            // Paths are compared case-insensitively, as Windows file names are.
                            if (display != null && display.FileName.Equals(path, StringComparison.InvariantCultureIgnoreCase))
                            {
                                display.Dispose();
                                // Disposing removes the control from the panel and shifts later
                                // ones down, so i is stepped back to check the control now at this
                                // index.
                                i--;
                            }
                        }
                    }
                    catch (Exception except)
                    {
                        NotificationForm.AddNotification(except.Message, NotificationForm.NotifyType.Error);
                        error = true;
                    }
                }

                pnlLayout.ResumeLayout();

                // Success is reported only when every file moved; each failure was already
                // reported as it happened.
                if (!error)
                {
                    String notification = "All screenshots moved to \"My Pictures\"";
                    NotificationForm.AddNotification(notification, NotificationForm.NotifyType.Success);
                }
            }
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            int width = trackBar.Value;
            // Height is three quarters of width, rounded to nearest: width 257 gives 192.75 + 0.5
            // = 193.25, truncated to 193.
            int height = (int)((width * .75) + .5);

            _previewSize = new Size(width, height);

            UpdateScreenshotSizes();
        }

        private void pnlLayout_Resize(object sender, EventArgs e)
        {
            // Width here is this control's width, not the panel's: at 538 the slider's maximum
            // becomes 478, and wider previews shrink to 478 by 359.
            trackBar.Maximum = Width - 60;

            if (_previewSize.Width > Width - 60)
            {
                int width = Width - 60;
                int height = (int)((width * .75) + .5);

                _previewSize = new Size(width, height);

                UpdateScreenshotSizes();
            }
        }

        #endregion

        #region Public Properties

        public int ScreenshotWidth
        {
            get { return _previewSize.Width; }
            set
            {
                int width, height;

                // Values wider than the control minus 60 are clamped to that limit, and the height
                // follows at three quarters.
                if (value > Width - 60)
                {
                    width = Width - 60;
                    height = (int)((width * .75) + .5);
                    _previewSize = new Size(width, height);
                }
                else
                {
                    height = (int)((value * .75) + .5);
                    _previewSize = new Size(value, height);
                }

                // Setting TrackBar.Value doesn't raise Scroll, so trackBar_Scroll isn't run again
                // here.
                trackBar.Value = _previewSize.Width;

                UpdateScreenshotSizes();
            }
        }

        /// <summary>
        /// Holds the source last chosen through LoadScreenshotsFromSWAT4.
        /// </summary>
        public bool LoadImagesFromTSS { get; set; }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private Button btnSwat;
        private Button btnSwatTSS;
        private Label label1;
        private LayoutPanel pnlLayout;
        private Button btnDeleteAll;
        private Button btnMove;
        private TrackBar trackBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSwat = new Button();
            this.btnSwatTSS = new Button();
            this.label1 = new Label();
            this.btnDeleteAll = new Button();
            this.btnMove = new Button();
            this.trackBar = new TrackBar();
            this.pnlLayout = new LayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSwat
            // 
            this.btnSwat.Location = new Point(78, 3);
            this.btnSwat.Name = "btnSwat";
            this.btnSwat.Size = new Size(101, 23);
            this.btnSwat.TabIndex = 6;
            this.btnSwat.Text = "SWAT4";
            this.btnSwat.UseVisualStyleBackColor = true;
            this.btnSwat.Click += new EventHandler(this.btnSwat_Click);
            // 
            // btnSwatTSS
            // 
            this.btnSwatTSS.Location = new Point(185, 3);
            this.btnSwatTSS.Name = "btnSwatTSS";
            this.btnSwatTSS.Size = new Size(101, 23);
            this.btnSwatTSS.TabIndex = 7;
            this.btnSwatTSS.Text = "SWAT4 TSS";
            this.btnSwatTSS.UseVisualStyleBackColor = true;
            this.btnSwatTSS.Click += new EventHandler(this.btnSwatTSS_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Load From:";
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDeleteAll.Location = new Point(460, 158);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new Size(75, 23);
            this.btnDeleteAll.TabIndex = 9;
            this.btnDeleteAll.Text = "Delete All";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
            // 
            // btnMove
            // 
            this.btnMove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnMove.Location = new Point(261, 158);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new Size(193, 23);
            this.btnMove.TabIndex = 10;
            this.btnMove.Text = "Move All To \"My Pictures\"";
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new EventHandler(this.btnMove_Click);
            // 
            // trackBar
            // 
            this.trackBar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.trackBar.BackColor = SystemColors.ControlLightLight;
            this.trackBar.Location = new Point(294, 0);
            this.trackBar.Maximum = 1024;
            this.trackBar.Minimum = 256;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new Size(241, 45);
            this.trackBar.TabIndex = 11;
            this.trackBar.TickStyle = TickStyle.None;
            this.trackBar.Value = 256;
            this.trackBar.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // pnlLayout
            // 
            this.pnlLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlLayout.AutoScroll = true;
            this.pnlLayout.BackColor = SystemColors.ControlDark;
            this.pnlLayout.LayoutOnResize = true;
            this.pnlLayout.Location = new Point(3, 32);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new Size(532, 120);
            this.pnlLayout.TabIndex = 5;
            this.pnlLayout.Resize += new EventHandler(this.pnlLayout_Resize);
            // 
            // ScreenshotControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSwatTSS);
            this.Controls.Add(this.btnSwat);
            this.Controls.Add(this.pnlLayout);
            this.Controls.Add(this.trackBar);
            this.MinimumSize = new Size(538, 184);
            this.Name = "ScreenshotControl";
            this.Size = new Size(538, 184);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
