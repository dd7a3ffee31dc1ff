namespace SWAT_4_Automator
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lblDir = new System.Windows.Forms.Label();
            this.btnPickDir = new SoundButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.iniEditorControl = new IniEditorControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.expressEditControl = new ExpressEditControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.textColorCodingControl = new TextColorCodingControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.consoleCommandsControl = new ConsoleCommandsControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.screenshotControl = new ScreenshotControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnExploreBackups = new RolloverButton();
            this.btnViewNotifications = new RolloverButton();
            this.btnAbout = new RolloverButton();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "SWAT 4 Folder:";
            // 
            // lblDir
            // 
            this.lblDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDir.Location = new System.Drawing.Point(101, 9);
            this.lblDir.Name = "lblDir";
            this.lblDir.Size = new System.Drawing.Size(537, 23);
            this.lblDir.TabIndex = 1;
            this.lblDir.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblDir, "Explore SWAT4 directory");
            this.lblDir.Click += new System.EventHandler(this.lblDir_Click);
            this.lblDir.DoubleClick += new System.EventHandler(this.lblDir_DoubleClick);
            // 
            // btnPickDir
            // 
            this.btnPickDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickDir.Location = new System.Drawing.Point(644, 9);
            this.btnPickDir.Name = "btnPickDir";
            this.btnPickDir.Size = new System.Drawing.Size(54, 23);
            this.btnPickDir.TabIndex = 2;
            this.btnPickDir.Text = "...";
            this.toolTip.SetToolTip(this.btnPickDir, "Pick your SWAT4 directory if not already set");
            this.btnPickDir.UseVisualStyleBackColor = true;
            this.btnPickDir.Click += new System.EventHandler(this.btnPickDir_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Enabled = false;
            this.tabControl.Location = new System.Drawing.Point(12, 43);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(817, 432);
            this.tabControl.TabIndex = 3;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.iniEditorControl);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(809, 406);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ini Editor";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // iniEditorControl
            // 
            this.iniEditorControl.ContentComboIndex = -1;
            this.iniEditorControl.ContentTSSComboIndex = -1;
            this.iniEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iniEditorControl.IniModified = false;
            this.iniEditorControl.Location = new System.Drawing.Point(3, 3);
            this.iniEditorControl.Name = "iniEditorControl";
            this.iniEditorControl.Size = new System.Drawing.Size(803, 400);
            this.iniEditorControl.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.expressEditControl);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(809, 406);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Express Edit";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // expressEditControl
            // 
            this.expressEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressEditControl.Location = new System.Drawing.Point(3, 3);
            this.expressEditControl.Name = "expressEditControl";
            this.expressEditControl.Size = new System.Drawing.Size(803, 400);
            this.expressEditControl.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.textColorCodingControl);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(809, 406);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Text Color Coding";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // textColorCodingControl
            // 
            this.textColorCodingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textColorCodingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textColorCodingControl.Location = new System.Drawing.Point(3, 3);
            this.textColorCodingControl.MinimumSize = new System.Drawing.Size(2, 306);
            this.textColorCodingControl.Name = "textColorCodingControl";
            this.textColorCodingControl.Size = new System.Drawing.Size(803, 400);
            this.textColorCodingControl.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.consoleCommandsControl);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(809, 406);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Console Commands";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // consoleCommandsControl
            // 
            this.consoleCommandsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.consoleCommandsControl.Location = new System.Drawing.Point(3, 3);
            this.consoleCommandsControl.Name = "consoleCommandsControl";
            this.consoleCommandsControl.Size = new System.Drawing.Size(803, 400);
            this.consoleCommandsControl.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.screenshotControl);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(809, 406);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Screenshots";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // screenshotControl
            // 
            this.screenshotControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenshotControl.LoadImagesFromTSS = false;
            this.screenshotControl.Location = new System.Drawing.Point(3, 3);
            this.screenshotControl.MinimumSize = new System.Drawing.Size(538, 184);
            this.screenshotControl.Name = "screenshotControl";
            this.screenshotControl.ScreenshotWidth = 400;
            this.screenshotControl.Size = new System.Drawing.Size(803, 400);
            this.screenshotControl.TabIndex = 0;
            // 
            // btnExploreBackups
            // 
            this.btnExploreBackups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExploreBackups.AutoSize = true;
            this.btnExploreBackups.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExploreBackups.BackColor = System.Drawing.Color.Transparent;
            this.btnExploreBackups.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExploreBackups.FlatAppearance.BorderSize = 0;
            this.btnExploreBackups.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExploreBackups.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExploreBackups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExploreBackups.Image = global::SWAT_4_Automator.Properties.Resources.Backup;
            this.btnExploreBackups.Location = new System.Drawing.Point(755, 6);
            this.btnExploreBackups.MouseDownImage = null;
            this.btnExploreBackups.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.BackupIllum;
            this.btnExploreBackups.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.Backup;
            this.btnExploreBackups.Name = "btnExploreBackups";
            this.btnExploreBackups.Size = new System.Drawing.Size(38, 38);
            this.btnExploreBackups.TabIndex = 7;
            this.toolTip.SetToolTip(this.btnExploreBackups, "Explore backups directory");
            this.btnExploreBackups.UseVisualStyleBackColor = false;
            this.btnExploreBackups.Click += new System.EventHandler(this.btnExploreBackups_Click);
            // 
            // btnViewNotifications
            // 
            this.btnViewNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewNotifications.AutoSize = true;
            this.btnViewNotifications.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnViewNotifications.BackColor = System.Drawing.Color.Transparent;
            this.btnViewNotifications.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewNotifications.FlatAppearance.BorderSize = 0;
            this.btnViewNotifications.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnViewNotifications.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnViewNotifications.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewNotifications.Image = global::SWAT_4_Automator.Properties.Resources.Exclamation;
            this.btnViewNotifications.Location = new System.Drawing.Point(791, 8);
            this.btnViewNotifications.MouseDownImage = null;
            this.btnViewNotifications.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.ExclamationIllum;
            this.btnViewNotifications.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.Exclamation;
            this.btnViewNotifications.Name = "btnViewNotifications";
            this.btnViewNotifications.Size = new System.Drawing.Size(38, 38);
            this.btnViewNotifications.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnViewNotifications, "Toggle notifications window");
            this.btnViewNotifications.UseVisualStyleBackColor = false;
            this.btnViewNotifications.Click += new System.EventHandler(this.btnViewNotifications_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbout.AutoSize = true;
            this.btnAbout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAbout.BackColor = System.Drawing.Color.Transparent;
            this.btnAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbout.FlatAppearance.BorderSize = 0;
            this.btnAbout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAbout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbout.Image = global::SWAT_4_Automator.Properties.Resources.Info;
            this.btnAbout.Location = new System.Drawing.Point(711, 9);
            this.btnAbout.MouseDownImage = null;
            this.btnAbout.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.InfoIllum;
            this.btnAbout.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.Info;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(38, 38);
            this.btnAbout.TabIndex = 8;
            this.toolTip.SetToolTip(this.btnAbout, "Open the about window");
            this.btnAbout.UseVisualStyleBackColor = false;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 487);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnExploreBackups);
            this.Controls.Add(this.btnViewNotifications);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnPickDir);
            this.Controls.Add(this.lblDir);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SWAT 4 Assistant";
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDir;
        private SoundButton btnPickDir;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage2;
        private ExpressEditControl expressEditControl;
        private System.Windows.Forms.TabPage tabPage3;
        private TextColorCodingControl textColorCodingControl;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.ToolTip toolTip;
        private RolloverButton btnViewNotifications;
        private ConsoleCommandsControl consoleCommandsControl;
        private RolloverButton btnExploreBackups;
        private System.Windows.Forms.TabPage tabPage1;
        private IniEditorControl iniEditorControl;
        private System.Windows.Forms.TabPage tabPage5;
        private ScreenshotControl screenshotControl;
        private RolloverButton btnAbout;
    }
}
