/*
 * Runs the main window. The constructor shows an optional splash, creates the shared notification
 * window, warns about a running game, builds the designer controls, resolves the game folder and
 * restores saved settings. The game folder comes either from the saved setting or from probing
 * four Program Files locations. Setting it checks for Content and ContentExpansion, refreshes the
 * ini editor's combo boxes and enables the tab control. Closing offers to save unsaved ini edits
 * and then writes window bounds, tab index and child-control state back to Settings, while the
 * notification window is kept docked under this form as it moves or resizes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SWAT_4_Automator.Properties;

namespace SWAT_4_Automator
{
    public partial class MainForm : Form
    {
        #region Constructors

        public MainForm(string[] args)
        {
            // The splash form is always created so that the later Close call works
            // unconditionally. It is only shown unless the first argument is "-nosplash", compared
            // without regard to case.
            var splash = new SplashScreen();
            if (args.Length <= 0 || !args[0].Equals("-nosplash", StringComparison.OrdinalIgnoreCase))
            {
                splash.Show();
            }
            

            // This is created before any step below that posts warnings through
            // NotificationForm.AddNotification.
            NotificationForm.Current = new NotificationForm();

            // InitializeComponent must run before AutosetSwatDir and LoadSettingsAndDefaults,
            // because both use lblDir, tabControl and the tab pages' child controls.
            CheckIfSwatOpen();
            InitializeComponent();
            AutosetSwatDir();
            LoadSettingsAndDefaults();

            NotificationForm.Current.Width = Width;

            if(Settings.Default.NotificationsVisible)
            {
                NotificationForm.Current.Show();
            }

            splash.Close();

            Misc.PlaySound(Properties.Resources.DoorOpening);
        }

        /// <summary>
        /// Checks every running process and adds one warning for each one named swat4 or swat4X,
        /// ignoring case, so two running instances produce two warnings.
        /// </summary>
        void CheckIfSwatOpen()
        {
            var processList = Process.GetProcesses();
            var compType = StringComparison.InvariantCultureIgnoreCase;
            foreach (var p in processList)
            {
                if(p.ProcessName.Equals("swat4", compType) || p.ProcessName.Equals("swat4X", compType))
                {
                    var msg = "For many of the changes to apply you must restart " + p.ProcessName.ToUpperInvariant();
                    NotificationForm.AddNotification(msg, NotificationForm.NotifyType.Warning);
                }
            }
        }

        /// <summary>
        /// Pushes saved Settings values into the controls. Setting SelectedIndex raises
        /// SelectedIndexChanged, which plays the tab sound if the saved index differs from the
        /// current one.
        /// </summary>
        void LoadSettingsAndDefaults()
        {
            var iniEditorControl = ActiveIniEditorControl;
            var screenshotControl = ActiveScreenshotControl;

            tabControl.SelectedIndex = Settings.Default.TabIndex;

            // IniEditorControl
            iniEditorControl.SetReadOnlyCheckBox(Settings.Default.IncludeReadOnly);
            iniEditorControl.ContentComboIndex = Settings.Default.ContentComboIndex;
            iniEditorControl.ContentTSSComboIndex = Settings.Default.ContentTSSComboIndex;

            // ScreenshotControl
            screenshotControl.ScreenshotWidth = Settings.Default.ScreenshotWidth;
            screenshotControl.LoadScreenshotsFromSWAT4(Settings.Default.LoadScreenshotsFromTSS);
            
            // The rectangle (-1,-1,-1,-1) means that no bounds have been saved yet, so the form is
            // centered. Otherwise the saved bounds are applied directly, because StartPosition is
            // Manual.
            if(Settings.Default.MainFormBounds.Equals(new Rectangle(-1,-1,-1,-1)))
                CenterToScreen();
            else
                Bounds = Settings.Default.MainFormBounds;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Cancel aborts the close and returns before any settings are written. No discards the ini
        /// edits, and Yes saves them before continuing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            var activeEditor = ActiveIniEditorControl;
            if (activeEditor.IniModified)
            {
                var dr = MessageBox.Show("Changes have been made to the currently loaded ini file.\nWould you like to save them?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (dr == DialogResult.Yes)
                {
                    activeEditor.SaveChanges();
                }
            }

            var iniEditorControl = ActiveIniEditorControl;
            var screenshotControl = ActiveScreenshotControl;

            // These assignments only change Settings in memory; the Save call below persists them,
            // along with the SwatDir value stored by SetSwatDir.
            Settings.Default.MainFormBounds = Bounds;
            Settings.Default.TabIndex = tabControl.SelectedIndex;

            // IniEditorControl
            Settings.Default.IncludeReadOnly = iniEditorControl.GetReadOnlyChecked();
            Settings.Default.ContentComboIndex = iniEditorControl.ContentComboIndex;
            Settings.Default.ContentTSSComboIndex = iniEditorControl.ContentTSSComboIndex;

            // ScreenshotControl
            Settings.Default.ScreenshotWidth = ActiveScreenshotControl.ScreenshotWidth;
            Settings.Default.LoadScreenshotsFromTSS = screenshotControl.LoadImagesFromTSS;
            
            Settings.Default.Save();
            Misc.PlaySoundSync(Properties.Resources.DoorClosed);
            base.OnClosing(e);
        }

        /// <summary>
        /// Rebuilds both of the ini editor's content combo boxes from the current game folder
        /// setting.
        /// </summary>
        void UpdateAll()
        {
            var iniEditorControl = ActiveIniEditorControl;
            iniEditorControl.PopulateContentComboBox();
            iniEditorControl.PopulateContentExpComboBox(); 
        }

        /// <summary>
        /// When no folder is saved, it probes in this order: ProgramFilesX86\swat 4,
        /// ProgramFilesX86\sierra\swat 4, ProgramFiles\swat 4, then ProgramFiles\sierra\swat 4. The
        /// first existing one is used and the backup prompt follows. If none exists, the tab
        /// control stays disabled, as the designer sets it, until the user picks a folder.
        /// </summary>
        void AutosetSwatDir()
        {
            if (String.IsNullOrEmpty(Settings.Default.SwatDir))
            {
                var pf86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                var pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                string hitDir;

                if (Directory.Exists(pf86 + Path.DirectorySeparatorChar + "swat 4"))
                {
                    hitDir = pf86 + Path.DirectorySeparatorChar + "swat 4";
                    SetSwatDir(hitDir);
                    ShowBackupPrompt();
                }
                else if (Directory.Exists(pf86 + Path.DirectorySeparatorChar + "sierra" + Path.DirectorySeparatorChar + "swat 4"))
                {
                    hitDir = pf86 + Path.DirectorySeparatorChar + "sierra" + Path.DirectorySeparatorChar + "swat 4";
                    SetSwatDir(hitDir);
                    ShowBackupPrompt();
                }
                else if (Directory.Exists(pf + Path.DirectorySeparatorChar + "swat 4"))
                {
                    hitDir = pf + Path.DirectorySeparatorChar + "swat 4";
                    SetSwatDir(hitDir);
                    ShowBackupPrompt();
                }
                else if (Directory.Exists(pf + Path.DirectorySeparatorChar + "sierra" + Path.DirectorySeparatorChar + "swat 4"))
                {
                    hitDir = pf + Path.DirectorySeparatorChar + "sierra" + Path.DirectorySeparatorChar + "swat 4";
                    SetSwatDir(hitDir);
                    ShowBackupPrompt();
                }
            }
            else
            {
                SetSwatDir(Settings.Default.SwatDir);
                tabControl.Enabled = true;
                UpdateAll();
            }
        }

        /// <summary>
        /// The missing-folder warnings do not block anything: the path is still stored, displayed
        /// and used, and the tabs are enabled even if neither subfolder exists.
        /// </summary>
        void SetSwatDir(string dir)
        {
            if (!Directory.Exists(dir + Path.DirectorySeparatorChar + "Content" + Path.DirectorySeparatorChar))
            {
                NotificationForm.AddNotification("The SWAT4 directory set does not seem to contain a \"Content\" directory", NotificationForm.NotifyType.Warning);
            }
            if (!Directory.Exists(dir + Path.DirectorySeparatorChar + "ContentExpansion" + Path.DirectorySeparatorChar))
            {
                NotificationForm.AddNotification("The SWAT4 directory set does not seem to contain a \"ContentExpansion\" directory", NotificationForm.NotifyType.Warning);
            }

            lblDir.Text = dir;
            Settings.Default.SwatDir = dir;
            UpdateAll();
            tabControl.Enabled = true;
        }

        /// <summary>
        /// Reads Settings.Default.SwatDir, so it must run after SetSwatDir has stored the folder. A
        /// System folder that does not exist is passed as an empty string, and the modal prompt
        /// opens only if at least one of the two exists.
        /// </summary>
        void ShowBackupPrompt()
        {
            var systemDir = Settings.Default.SwatDir + Path.DirectorySeparatorChar + "Content" + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar;
            var expDir = Settings.Default.SwatDir + Path.DirectorySeparatorChar + "ContentExpansion" + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(systemDir))
                systemDir = string.Empty;
            if (!Directory.Exists(expDir))
                expDir = string.Empty;

            if (systemDir.Length > 0 || expDir.Length > 0)
            {
                BackupPromptForm promptForm = new BackupPromptForm(systemDir, expDir);
                promptForm.ShowDialog();
            }
        }

        /// <summary>
        /// If the dialog is cancelled, the current folder and the tabs are left as they were.
        /// </summary>
        void btnPickDir_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                var dr = fbd.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    SetSwatDir(fbd.SelectedPath);
                    ShowBackupPrompt();
                }
            }
        }

        /// <summary>
        /// Hands the displayed path to the shell so it opens in a file browser. Failures, such as
        /// an empty or missing path, become Error notifications instead of exceptions.
        /// </summary>
        void lblDir_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Process.Start(lblDir.Text);
            }
            catch (Exception ex)
            {
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
            }
        }
        
        /// <summary>
        /// The width is copied again when the window is shown, so it matches the main form.
        /// </summary>
        void btnViewNotifications_Click(object sender, EventArgs e)
        {
            NotificationForm.Current.Visible = !NotificationForm.Current.Visible;
            if(NotificationForm.Current.Visible)
                NotificationForm.Current.Width = Width;
        }

        /// <summary>
        /// Keeps the notification window directly below this form, using the same X and Y + Height.
        /// For example, a form at (100, 50) with Height 520 puts it at (100, 570). The null check
        /// covers calls made before Current has been assigned.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if(NotificationForm.Current != null)
            {
                NotificationForm.Current.Location = new Point(Location.X, Location.Y + Height);
                NotificationForm.Current.BringToFront();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (NotificationForm.Current != null)
            {
                NotificationForm.Current.Location = new Point(Location.X, Location.Y + Height);
                NotificationForm.Current.Width = Width;
                NotificationForm.Current.BringToFront();
            }
        }

        /// <summary>
        /// Unlike the double-click handler, this opens the saved setting rather than the label
        /// text.
        /// </summary>
        void lblDir_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Settings.Default.SwatDir);
            } catch(Exception ex)
            {
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
            }
            
        }

        void btnExploreBackups_Click(object sender, EventArgs e)
        {
            // This is a relative path, so it resolves against the process's working directory, not
            // the game folder.
            var path = "Backups";
            if(Directory.Exists(path))
            {
                Process.Start(path);
            } else {
                NotificationForm.AddNotification("You have made no backups yet", NotificationForm.NotifyType.Warning);
            }
        }

        /// <summary>
        /// Both windows are dimmed to 30% opacity while the modal About dialog is open, and
        /// restored to fully opaque once it closes.
        /// </summary>
        void btnAbout_Click(object sender, EventArgs e)
        {
            Opacity = 0.3;
            NotificationForm.Current.Opacity = 0.3;
            using (var aboutForm = new AboutForm())
                aboutForm.ShowDialog();
            Opacity = 1;
            NotificationForm.Current.Opacity = 1;
        }

        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Misc.PlaySound(Properties.Resources.TabChangedClick);
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties use fixed indices: page 0 holds the ini editor, page 3 the console
        /// commands and page 4 the screenshots. Each one casts the page's first child. Reordering
        /// the tabs or adding a control ahead of the child makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public IniEditorControl ActiveIniEditorControl
        {
            get { return (IniEditorControl)tabControl.TabPages[0].Controls[0]; }
        }

        public ConsoleCommandsControl ActiveConsoleCommandControl
        {
            get { return (ConsoleCommandsControl)tabControl.TabPages[3].Controls[0]; }
        }

        public ScreenshotControl ActiveScreenshotControl
        {
            get { return (ScreenshotControl)tabControl.TabPages[4].Controls[0]; }
        }

        #endregion
    }
}
