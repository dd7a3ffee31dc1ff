/*
 * Presents a panel of one-click tweaks for a SWAT 4 install and its expansion, both found under
 * the configured game directory. Most Click handlers build paths to the base game's Content folder
 * and the expansion's ContentExpansion folder from Settings.Default.SwatDir. They then edit INI
 * files through IniEditor and write them with SaveIniEditor, while other handlers rewrite desktop
 * shortcuts or replace a splash map with an embedded resource. Outcomes are reported through
 * NotificationForm rather than returned to a caller. The picture box is shared state: MouseEnter
 * handlers put a preview there, Generic_MouseLeave disposes and clears it, and Apply All replays
 * the individual Click handlers in a fixed order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using SWAT_4_Automator.Properties;
using File = System.IO.File;

namespace SWAT_4_Automator
{
    /// <summary>
    /// This is a generic user control
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantBaseQualifier")]
    public class ExpressEditControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Each tweak has its own SoundButton whose Click handler does the work; most also have a
        /// MouseEnter preview paired with Generic_MouseLeave.
        /// </summary>
        private SoundButton btnSetFullScreenRes;
        private SoundButton btnEnableWindowMode;
        private SoundButton btnEnableDevTools;
        private SoundButton btnSetCtrlToCrouch;
        private SoundButton btnUseBackDrop;
        private SoundButton btnAllowDownloads;
        /// <summary>
        /// Preview area of 422 by 226 pixels; the previews drawn in code use bitmaps of exactly
        /// this size.
        /// </summary>
        private PictureBox pictureBox;
        private SoundButton btnDisableIntro;
        private SoundButton btnCreateEditorShortcut;
        /// <summary>
        /// Created with the components container, so it is released when the control is disposed.
        /// </summary>
        private ToolTip toolTip;
        private SoundButton btnSetName;
        private SoundButton btnApplyAll;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container and the tooltip it owns are released only on an explicit Dispose
            // (disposing true), never from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Base disposal then releases the child controls and the window handle.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnApplyAll = new SWAT_4_Automator.SoundButton();
            this.btnSetName = new SWAT_4_Automator.SoundButton();
            this.btnCreateEditorShortcut = new SWAT_4_Automator.SoundButton();
            this.btnDisableIntro = new SWAT_4_Automator.SoundButton();
            this.btnAllowDownloads = new SWAT_4_Automator.SoundButton();
            this.btnUseBackDrop = new SWAT_4_Automator.SoundButton();
            this.btnSetCtrlToCrouch = new SWAT_4_Automator.SoundButton();
            this.btnEnableDevTools = new SWAT_4_Automator.SoundButton();
            this.btnEnableWindowMode = new SWAT_4_Automator.SoundButton();
            this.btnSetFullScreenRes = new SWAT_4_Automator.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(15, 164);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(422, 226);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 7;
            this.pictureBox.TabStop = false;
            // 
            // btnApplyAll
            // 
            this.btnApplyAll.Location = new System.Drawing.Point(229, 134);
            this.btnApplyAll.Name = "btnApplyAll";
            this.btnApplyAll.Size = new System.Drawing.Size(208, 23);
            this.btnApplyAll.TabIndex = 11;
            this.btnApplyAll.Text = "Apply All";
            this.btnApplyAll.UseVisualStyleBackColor = true;
            this.btnApplyAll.Click += new System.EventHandler(this.btnApplyAll_Click);
            // 
            // btnSetName
            // 
            this.btnSetName.Location = new System.Drawing.Point(15, 135);
            this.btnSetName.Name = "btnSetName";
            this.btnSetName.Size = new System.Drawing.Size(208, 23);
            this.btnSetName.TabIndex = 10;
            this.btnSetName.Text = "Set Player Name";
            this.toolTip.SetToolTip(this.btnSetName, "Sets you player name to your windows username");
            this.btnSetName.UseVisualStyleBackColor = true;
            this.btnSetName.Click += new System.EventHandler(this.btnSetName_Click);
            this.btnSetName.MouseEnter += new System.EventHandler(this.btnSetName_MouseEnter);
            this.btnSetName.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // btnCreateEditorShortcut
            // 
            this.btnCreateEditorShortcut.Location = new System.Drawing.Point(229, 105);
            this.btnCreateEditorShortcut.Name = "btnCreateEditorShortcut";
            this.btnCreateEditorShortcut.Size = new System.Drawing.Size(208, 23);
            this.btnCreateEditorShortcut.TabIndex = 9;
            this.btnCreateEditorShortcut.Text = "Create Editor Shortcut";
            this.toolTip.SetToolTip(this.btnCreateEditorShortcut, "Creates a shortcut to the unreal SWAT4 map editor,\r\nand places it on your desktop" +
        "");
            this.btnCreateEditorShortcut.UseVisualStyleBackColor = true;
            this.btnCreateEditorShortcut.Click += new System.EventHandler(this.btnCreateEditorShortcut_Click);
            this.btnCreateEditorShortcut.MouseEnter += new System.EventHandler(this.btnCreateEditorShortcut_MouseEnter);
            this.btnCreateEditorShortcut.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // btnDisableIntro
            // 
            this.btnDisableIntro.Location = new System.Drawing.Point(15, 105);
            this.btnDisableIntro.Name = "btnDisableIntro";
            this.btnDisableIntro.Size = new System.Drawing.Size(208, 23);
            this.btnDisableIntro.TabIndex = 8;
            this.btnDisableIntro.Text = "Disable Intro";
            this.toolTip.SetToolTip(this.btnDisableIntro, "Disables the intro to the game by adjusting your desktop shortcuts");
            this.btnDisableIntro.UseVisualStyleBackColor = true;
            this.btnDisableIntro.Click += new System.EventHandler(this.btnDisableIntro_Click);
            // 
            // btnAllowDownloads
            // 
            this.btnAllowDownloads.Location = new System.Drawing.Point(229, 18);
            this.btnAllowDownloads.Name = "btnAllowDownloads";
            this.btnAllowDownloads.Size = new System.Drawing.Size(208, 23);
            this.btnAllowDownloads.TabIndex = 6;
            this.btnAllowDownloads.Text = "Allow Downloads";
            this.toolTip.SetToolTip(this.btnAllowDownloads, "Allow automatic downloads of 3rd party content");
            this.btnAllowDownloads.UseVisualStyleBackColor = true;
            this.btnAllowDownloads.Click += new System.EventHandler(this.btnAllowDownloads_Click);
            this.btnAllowDownloads.MouseEnter += new System.EventHandler(this.btnAllowDownloads_MouseEnter);
            this.btnAllowDownloads.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // btnUseBackDrop
            // 
            this.btnUseBackDrop.Location = new System.Drawing.Point(229, 47);
            this.btnUseBackDrop.Name = "btnUseBackDrop";
            this.btnUseBackDrop.Size = new System.Drawing.Size(208, 23);
            this.btnUseBackDrop.TabIndex = 5;
            this.btnUseBackDrop.Text = "Use Blank Backdrop";
            this.toolTip.SetToolTip(this.btnUseBackDrop, "Replaces the original backdrops with blank/black backdrops.\r\nThis applys to all m" +
        "enu screens, not just main");
            this.btnUseBackDrop.UseVisualStyleBackColor = true;
            this.btnUseBackDrop.Click += new System.EventHandler(this.btnUseBackDrop_Click);
            this.btnUseBackDrop.MouseEnter += new System.EventHandler(this.btnUseBackDrop_MouseEnter);
            this.btnUseBackDrop.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // btnSetCtrlToCrouch
            // 
            this.btnSetCtrlToCrouch.Location = new System.Drawing.Point(229, 76);
            this.btnSetCtrlToCrouch.Name = "btnSetCtrlToCrouch";
            this.btnSetCtrlToCrouch.Size = new System.Drawing.Size(208, 23);
            this.btnSetCtrlToCrouch.TabIndex = 4;
            this.btnSetCtrlToCrouch.Text = "Set Ctrl To Crouch";
            this.toolTip.SetToolTip(this.btnSetCtrlToCrouch, "Binds ducking or toggle crouching to the control key");
            this.btnSetCtrlToCrouch.UseVisualStyleBackColor = true;
            this.btnSetCtrlToCrouch.Click += new System.EventHandler(this.btnSetCtrlToCrouch_Click);
            // 
            // btnEnableDevTools
            // 
            this.btnEnableDevTools.Location = new System.Drawing.Point(15, 76);
            this.btnEnableDevTools.Name = "btnEnableDevTools";
            this.btnEnableDevTools.Size = new System.Drawing.Size(208, 23);
            this.btnEnableDevTools.TabIndex = 3;
            this.btnEnableDevTools.Text = "Enable Dev Tools";
            this.toolTip.SetToolTip(this.btnEnableDevTools, "Enable developer tools, such as developer console commands");
            this.btnEnableDevTools.UseVisualStyleBackColor = true;
            this.btnEnableDevTools.Click += new System.EventHandler(this.btnEnableDevTools_Click);
            this.btnEnableDevTools.MouseEnter += new System.EventHandler(this.btnEnableDevTools_MouseEnter);
            this.btnEnableDevTools.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // btnEnableWindowMode
            // 
            this.btnEnableWindowMode.Location = new System.Drawing.Point(15, 47);
            this.btnEnableWindowMode.Name = "btnEnableWindowMode";
            this.btnEnableWindowMode.Size = new System.Drawing.Size(208, 23);
            this.btnEnableWindowMode.TabIndex = 2;
            this.btnEnableWindowMode.Text = "Enable Windowed Mode";
            this.toolTip.SetToolTip(this.btnEnableWindowMode, "Enables windowed mode so that you can press Alt-Enter at runtime to exit full-scre" +
        "en");
            this.btnEnableWindowMode.UseVisualStyleBackColor = true;
            this.btnEnableWindowMode.Click += new System.EventHandler(this.btnEnableWindowMode_Click);
            this.btnEnableWindowMode.MouseEnter += new System.EventHandler(this.btnEnableWindowMode_MouseEnter);
            this.btnEnableWindowMode.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // btnSetFullScreenRes
            // 
            this.btnSetFullScreenRes.Location = new System.Drawing.Point(15, 18);
            this.btnSetFullScreenRes.Name = "btnSetFullScreenRes";
            this.btnSetFullScreenRes.Size = new System.Drawing.Size(208, 23);
            this.btnSetFullScreenRes.TabIndex = 0;
            this.btnSetFullScreenRes.Text = "Set FullScreen Res To Current";
            this.toolTip.SetToolTip(this.btnSetFullScreenRes, "Sets the full-screen resolution for SWAT4 to your primary screen size");
            this.btnSetFullScreenRes.UseVisualStyleBackColor = true;
            this.btnSetFullScreenRes.Click += new System.EventHandler(this.btnSetFullScreenRes_Click);
            this.btnSetFullScreenRes.MouseEnter += new System.EventHandler(this.btnSetFullScreenRes_MouseEnter);
            this.btnSetFullScreenRes.MouseLeave += new System.EventHandler(this.Generic_MouseLeave);
            // 
            // ExpressEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnApplyAll);
            this.Controls.Add(this.btnSetName);
            this.Controls.Add(this.btnCreateEditorShortcut);
            this.Controls.Add(this.btnDisableIntro);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.btnAllowDownloads);
            this.Controls.Add(this.btnUseBackDrop);
            this.Controls.Add(this.btnSetCtrlToCrouch);
            this.Controls.Add(this.btnEnableDevTools);
            this.Controls.Add(this.btnEnableWindowMode);
            this.Controls.Add(this.btnSetFullScreenRes);
            this.Name = "ExpressEditControl";
            this.Size = new System.Drawing.Size(621, 421);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        /// <summary>
        /// Container that owns the tooltip; created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Methods

        public ExpressEditControl()
        {
            // Builds the buttons and hooks every Click, MouseEnter and MouseLeave handler below;
            // no tweak responds before this runs.
            InitializeComponent();
        }

        private void btnSetFullScreenRes_Click(object sender, EventArgs e)
        {
            // An empty directory setting stops the whole tweak with one error instead of a
            // missing-file error for each INI.
            if (Settings.Default.SwatDir.Length == 0)
            {
                NotificationForm.AddNotification("SWAT Directory not set", NotificationForm.NotifyType.Error);
            }
            else
            {
                // The base game and the expansion are handled independently: a missing or unsaved
                // SWAT4.ini does not stop the SWAT4X.ini attempt, and each success gets its own
                // message.
                var normalIni = Path.Combine(Settings.Default.SwatDir, "Content", "System", "SWAT4.ini");
                var normalSet = SetFullScreenRes(normalIni);
                if (normalSet)
                {
                    // The size is read again from the live primary screen, e.g. a 2560 by 1440
                    // display gives "(2560x1440)", the same values SetFullScreenRes wrote.
                    var scrnSize = "(" + Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height + ")";
                    NotificationForm.AddNotification("SWAT 4 full-screen resolution set to " + scrnSize, NotificationForm.NotifyType.Success);
                }
                var expIni = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "SWAT4X.ini");
                var expSet = SetFullScreenRes(expIni);
                if (expSet)
                {
                    var scrnSize = "(" + Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height + ")";
                    NotificationForm.AddNotification("SWAT 4 TSS full-screen resolution set to " + scrnSize, NotificationForm.NotifyType.Success);
                }
            }
        }

        /// <summary>
        /// Writes the primary screen width and height into the fullscreen viewport keys of one INI
        /// and returns whether it was saved. A missing file is reported here by file name only and
        /// yields false, so the caller only has to announce success.
        /// </summary>
        private bool SetFullScreenRes(string path)
        {
            if (File.Exists(path))
            {
                var editor = new IniEditor(path);
                var fullWidth = Screen.PrimaryScreen.Bounds.Width.ToString();
                // No section is named here, unlike the section-qualified ModifyValue edits
                // elsewhere in this control.
                editor.ModifyValueOfAll("FullscreenViewportX", fullWidth);
                var fullHeight = Screen.PrimaryScreen.Bounds.Height.ToString();
                editor.ModifyValueOfAll("FullscreenViewportY", fullHeight);
                // Save errors are already reported inside SaveIniEditor, so false tells the caller
                // to stay silent.
                return SaveIniEditor(editor);
            }
            var comment = "Could not find " + Path.GetFileName(path);
            NotificationForm.AddNotification(comment, NotificationForm.NotifyType.Error);
            return false;
        }

        /// <summary>
        /// Enables windowed mode in both INIs by removing the line that suppresses it; this tweak
        /// edits by line text rather than by section and key.
        /// </summary>
        private void btnEnableWindowMode_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SwatDir.Length == 0)
            {
                NotificationForm.AddNotification("SWAT Directory not set", NotificationForm.NotifyType.Error);
            }
            else
            {
                var normalIni = Path.Combine(Settings.Default.SwatDir, "Content", "System", "SWAT4.ini");
                if (File.Exists(normalIni))
                {
                    var editor = new IniEditor(normalIni);
                    editor.RemoveLine("Suppress=WindowedMode");
                    var success = SaveIniEditor(editor);
                    if (success)
                    {
                        NotificationForm.AddNotification("Windowed Mode enabled for SWAT4", NotificationForm.NotifyType.Success);
                    }
                }
                else
                {
                    var comment = "Could not find SWAT4.ini";
                    NotificationForm.AddNotification(comment, NotificationForm.NotifyType.Error);
                }
                // The expansion is tried even if the base game step failed, so each install gets
                // its own error or success message.
                var expIni = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "SWAT4X.ini");
                if (File.Exists(expIni))
                {
                    var editor = new IniEditor(expIni);
                    editor.RemoveLine("Suppress=WindowedMode");
                    var success = SaveIniEditor(editor);
                    if (success)
                    {
                        NotificationForm.AddNotification("Windowed Mode enabled for SWAT4 TSS", NotificationForm.NotifyType.Success);
                    }
                }
                else
                {
                    var comment = "Could not find SWAT4X.ini of the expansion pack";
                    NotificationForm.AddNotification(comment, NotificationForm.NotifyType.Error);
                }
            }
        }

        /// <summary>
        /// Sets EnableDevTools to True in the game engine section and the editor engine section of
        /// each INI. This handler returns early on an empty directory instead of using an else
        /// block, with the same effect.
        /// </summary>
        private void btnEnableDevTools_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SwatDir.Length == 0)
            {
                NotificationForm.AddNotification("SWAT Directory not set", NotificationForm.NotifyType.Error);
                return;
            }

            var normalIni = Path.Combine(Settings.Default.SwatDir, "Content", "System", "SWAT4.ini");
            if (File.Exists(normalIni))
            {
                var editor = new IniEditor(normalIni);
                // Both edits are followed by a single Save call, so each INI is written once.
                editor.ModifyValue("[Engine.GameEngine]", "EnableDevTools", "True", false, true);
                editor.ModifyValue("[SwatEd.UnrealEdEngine]", "EnableDevTools", "True", false, true);
                var success = SaveIniEditor(editor);
                if (success)
                {
                    NotificationForm.AddNotification("Dev-Tools enabled for SWAT4", NotificationForm.NotifyType.Success);
                }
            }
            else
            {
                var comment = "Could not find SWAT4.ini";
                NotificationForm.AddNotification(comment, NotificationForm.NotifyType.Error);
            }
            var expIni = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "SWAT4X.ini");
            if (File.Exists(expIni))
            {
                var editor = new IniEditor(expIni);
                editor.ModifyValue("[Engine.GameEngine]", "EnableDevTools", "True", false, true);
                editor.ModifyValue("[SwatEd.UnrealEdEngine]", "EnableDevTools", "True", false, true);
                var success = SaveIniEditor(editor);
                if (success)
                {
                    NotificationForm.AddNotification("Dev-Tools enabled for SWAT4 TSS", NotificationForm.NotifyType.Success);
                }
            }
            else
            {
                var comment = "Could not find SWAT4X.ini of the expansion pack";
                NotificationForm.AddNotification(comment, NotificationForm.NotifyType.Error);
            }
        }

        private void btnSetCtrlToCrouch_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SwatDir.Length == 0)
            {
                NotificationForm.AddNotification("SWAT Directory not set", NotificationForm.NotifyType.Error);
            }
            else
            {
                // The prompt comes before any file check, so the user is asked even if neither
                // User.ini exists.
                var question = MessageBox.Show("Would you like to have toggle behavior for Ctrl crouching?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No keeps the Duck binding; Yes binds "ToggleCrouching 0" instead.
                var crouchCommand = "Duck";
                if (question == DialogResult.Yes)
                {
                    crouchCommand = "ToggleCrouching 0";
                }

                // The binding goes into each install's User.ini rather than SWAT4.ini, and the
                // same command is bound to Ctrl in both installs.
                var normalUser = Path.Combine(Settings.Default.SwatDir, "Content", "System", "User.ini");
                if (File.Exists(normalUser))
                {
                    var editor = new IniEditor(normalUser);
                    editor.ModifyValue("[Engine.Input]", "Ctrl", crouchCommand, false, true);
                    var success = SaveIniEditor(editor);
                    if (success)
                    {
                        NotificationForm.AddNotification("Ctrl crouching set for SWAT4", NotificationForm.NotifyType.Success);
                    }
                }
                else
                {
                    // A missing User.ini is posted at warning level only.
                    NotificationForm.AddNotification("Could not find User.ini", NotificationForm.NotifyType.Warning);
                }
                var expUser = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "User.ini");
                if (File.Exists(expUser))
                {
                    var editor = new IniEditor(expUser);
                    editor.ModifyValue("[Engine.Input]", "Ctrl", crouchCommand, false, true);
                    var success = SaveIniEditor(editor);
                    if (success)
                    {
                        NotificationForm.AddNotification("Ctrl crouching set for SWAT4 TSS", NotificationForm.NotifyType.Success);
                    }
                }
                else
                {
                    NotificationForm.AddNotification("Could not find SWAT4X.ini of the expansion pack", NotificationForm.NotifyType.Warning);
                }
            }
        }

        /// <summary>
        /// Replaces the splash scene map in both Maps folders with the embedded blank one,
        /// optionally moving the existing files into a Backups folder first.
        /// </summary>
        private void btnUseBackDrop_Click(object sender, EventArgs e)
        {
            var question = MessageBox.Show("Would you like to backup your current splash scenes?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (question == DialogResult.Yes)
            {
                var normalBackDrop = Path.Combine(Settings.Default.SwatDir, "Content", "Maps", "swat_splashscene.s4m");
                var expDrop = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "Maps", "swat_splashscene.s4m");
                try
                {
                    // Backups is a relative path, so it resolves against the process's current
                    // working directory, not the game directory.
                    if (!Directory.Exists("Backups"))
                    {
                        Directory.CreateDirectory("Backups");
                    }
                    if (File.Exists(normalBackDrop))
                    {
                        // Assigning Normal in the initializer clears flags such as read-only on
                        // the file on disk before it is moved.
                        var info = new FileInfo(normalBackDrop) {Attributes = System.IO.FileAttributes.Normal};
                        var toPath = Path.Combine("Backups", Path.GetFileName(normalBackDrop));
                        // An existing backup is never overwritten: the first backup is kept and
                        // the game file stays in place, to be overwritten by the blank map below.
                        if (!File.Exists(toPath))
                        {
                            info.MoveTo(toPath);
                        }
                    }

                    if (File.Exists(expDrop))
                    {
                        var info = new FileInfo(expDrop) {Attributes = System.IO.FileAttributes.Normal};
                        // The expansion copy goes into Backups\ContentExpansion so it does not
                        // collide with the base game file of the same name.
                        var toPath = Path.Combine("Backups", "ContentExpansion", Path.GetFileName(expDrop));
                        Directory.CreateDirectory(Path.GetDirectoryName(toPath));
                        if (!File.Exists(toPath))
                        {
                            info.MoveTo(toPath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any backup failure returns before any map is written, so neither map is
                    // replaced; a base file already moved then exists only in Backups.
                    NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
                    return;
                }
            }

            // A trailing separator is appended so the file name can be concatenated directly
            // below.
            var normalDrops = Path.Combine(Settings.Default.SwatDir, "Content", "Maps") + Path.DirectorySeparatorChar;
            var expDrops = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "Maps") + Path.DirectorySeparatorChar;

            if (Directory.Exists(normalDrops))
            {
                try
                {
                    // The same embedded bytes go to both installs, overwriting whatever is there
                    // or recreating a file just moved to Backups.
                    File.WriteAllBytes(normalDrops + "swat_splashscene.s4m", Resources.swat_splashscene);
                    NotificationForm.AddNotification("Blank backdrop applied to SWAT4", NotificationForm.NotifyType.Success);
                }
                catch (Exception ex)
                {
                    NotificationForm.AddNotification("Unable to write backdro map to SWAT4 maps directory", NotificationForm.NotifyType.Error);
                    NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
                }
            }
            else
            {
                NotificationForm.AddNotification("Could not locate maps directory for your original install", NotificationForm.NotifyType.Error);
            }

            // Each Maps folder is checked separately, so a missing expansion only adds an error
            // after the base game result.
            if (Directory.Exists(expDrops))
            {
                try
                {
                    File.WriteAllBytes(expDrops + "swat_splashscene.s4m", Resources.swat_splashscene);
                    NotificationForm.AddNotification("Blank backdrop applied to SWAT4 TSS", NotificationForm.NotifyType.Success);
                }
                catch (Exception ex)
                {
                    NotificationForm.AddNotification("Unable to write backdro map to SWAT4 TSS maps directory", NotificationForm.NotifyType.Error);
                    NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
                }
            }
            else
            {
                NotificationForm.AddNotification("Could not locate maps directory for your expansion pack", NotificationForm.NotifyType.Error);
            }
        }

        /// <summary>
        /// Funnels both failure styles of IniEditor.Save into one path. A returned non-null
        /// exception is rethrown so that it reaches the same catch as a thrown one, which posts the
        /// file path and the message and returns false.
        /// </summary>
        private static bool SaveIniEditor(IniEditor editor)
        {
            try
            {
                var error = editor.Save();
                if (error != null)
                    throw error;
                return true;
            }
            catch (Exception ex)
            {
                var comment = "Could not save changes to: " + editor.FilePath;
                NotificationForm.AddNotification(comment, NotificationForm.NotifyType.Error);
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
                return false;
            }
        }

        private void btnAllowDownloads_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SwatDir.Length == 0)
            {
                NotificationForm.AddNotification("SWAT Directory not set", NotificationForm.NotifyType.Error);
            }
            else
            {
                var normalIni = Path.Combine(Settings.Default.SwatDir, "Content", "System", "SWAT4.ini");
                if (File.Exists(normalIni))
                {
                    var editor = new IniEditor(normalIni);
                    editor.ModifyValue("[IpDrv.TcpNetDriver]", "AllowDownloads", "True", false, true);
                    if (SaveIniEditor(editor))
                    {
                        NotificationForm.AddNotification("You are now able to auto-download maps in SWAT4", NotificationForm.NotifyType.Success);
                    }
                }
                else
                {
                    NotificationForm.AddNotification("Could not find SWAT4.ini", NotificationForm.NotifyType.Warning);
                }
                var expIni = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "SWAT4X.ini");
                if (File.Exists(expIni))
                {
                    var editor = new IniEditor(expIni);
                    editor.ModifyValue("[IpDrv.TcpNetDriver]", "AllowDownloads", "True", false, true);
                    if (SaveIniEditor(editor))
                    {
                        NotificationForm.AddNotification("You are now able to auto-download maps in SWAT4 TSS", NotificationForm.NotifyType.Success);
                    }
                }
                else
                {
                    NotificationForm.AddNotification("Could not find SWAT4X.ini of the expansion pack", NotificationForm.NotifyType.Warning);
                }
            }
        }

        /// <summary>
        /// Shows a preview image; Generic_MouseLeave disposes it when the pointer leaves.
        /// </summary>
        private void btnUseBackDrop_MouseEnter(object sender, EventArgs e)
        {
            pictureBox.Image = Resources.BackDrop;
        }

        /// <summary>
        /// Disposes whatever image is shown, including the bitmaps drawn on the fly for the name
        /// and resolution previews, so repeated hovering does not leave undisposed images. Image is
        /// cleared afterwards so the box never keeps a disposed image.
        /// </summary>
        private void Generic_MouseLeave(object sender, EventArgs e)
        {
            if (pictureBox.Image != null)
                pictureBox.Image.Dispose();
            pictureBox.Image = null;
        }

        private void btnEnableWindowMode_MouseEnter(object sender, EventArgs e)
        {
            pictureBox.Image = Resources.WindowedMode;
        }

        private void btnEnableDevTools_MouseEnter(object sender, EventArgs e)
        {
            pictureBox.Image = Resources.DevTools;
        }

        private void btnAllowDownloads_MouseEnter(object sender, EventArgs e)
        {
            pictureBox.Image = Resources.AllowDownloads;
        }

        /// <summary>
        /// Rewrites desktop shortcuts whose target file name, lowercased, is swat4.exe or
        /// swat4x.exe so that they launch with -nointro.
        /// </summary>
        private void btnDisableIntro_Click(object sender, EventArgs e)
        {
            try
            {
                var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // Only .lnk files directly on the current user's desktop are searched; subfolders
                // are not.
                var shortcuts = Directory.GetFiles(desktopPath, "*.lnk");

                foreach (var shortcut in shortcuts)
                {
                    var shell = new WshShell();
                    // CreateShortcut on an existing path loads that shortcut, so its target can be
                    // read and the shortcut saved back in place.
                    IWshShortcut link = (IWshShortcut)shell.CreateShortcut(shortcut);
                    var targetPath = Path.GetFileName(link.TargetPath).ToLower();
                    if (targetPath == "swat4.exe")
                    {
                        // Arguments is replaced, not appended to, so any other launch arguments on
                        // the shortcut are dropped.
                        link.Arguments = "-nointro";
                        link.Save();
                        NotificationForm.AddNotification("Desktop shortcut for SWAT4 has been adjusted to skip intro", NotificationForm.NotifyType.Success);
                    }
                    if (targetPath == "swat4x.exe")
                    {
                        link.Arguments = "-nointro";
                        link.Save();
                        NotificationForm.AddNotification("Desktop shortcut for SWAT4 TSS has been adjusted to skip intro", NotificationForm.NotifyType.Success);
                    }
                }
            }
            catch (Exception ex)
            {
                // The try wraps the whole loop, so one exception stops the remaining shortcuts
                // from being checked.
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
            }
        }

        /// <summary>
        /// Points a desktop shortcut at SwatEd.exe, preferring the expansion's copy; if neither
        /// exists, nothing happens and no notification is shown.
        /// </summary>
        private void btnCreateEditorShortcut_Click(object sender, EventArgs e)
        {
            var normalEditor = Path.Combine(Settings.Default.SwatDir, "Content", "System", "SwatEd.exe");
            var expEditor = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "SwatEd.exe");
            if (File.Exists(expEditor))
            {
                CreateEditorShortcutToEditor(expEditor);
            }
            else if (File.Exists(normalEditor))
            {
                CreateEditorShortcutToEditor(normalEditor);
            }
        }

        private void CreateEditorShortcutToEditor(string path)
        {
            try
            {
                var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var shell = new WshShell();
                // The shortcut name is fixed, so running this again updates the same shortcut
                // rather than adding another.
                IWshShortcut editorLink = (IWshShortcut)shell.CreateShortcut(Path.Combine(desktopPath, "SWAT Editor.lnk"));
                editorLink.TargetPath = path;
                // The working directory is set to the editor's own System folder.
                editorLink.WorkingDirectory = Path.GetDirectoryName(path);
                editorLink.Save();
                // The message is chosen by finding "contentexpansion" in the lowercased path,
                // which holds for the expansion path built in btnCreateEditorShortcut_Click.
                if (path.ToLower().Contains("contentexpansion"))
                {
                    NotificationForm.AddNotification("Shortcut created to the editor in you expansion pack", NotificationForm.NotifyType.Success);
                }
                else
                {
                    NotificationForm.AddNotification("Shortcut created to the editor in you content directory", NotificationForm.NotifyType.Success);
                }
            }
            catch (Exception ex)
            {
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
            }
        }

        private void btnCreateEditorShortcut_MouseEnter(object sender, EventArgs e)
        {
            pictureBox.Image = Resources.EditorShortcut;
        }

        /// <summary>
        /// Writes the Windows user name as the player name into two files per install: the main INI
        /// under [URL] and User.ini under [DefaultPlayer].
        /// </summary>
        private void btnSetName_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SwatDir.Length == 0)
            {
                NotificationForm.AddNotification("SWAT Directory not set", NotificationForm.NotifyType.Error);
            }
            else
            {
                var normalIni = Path.Combine(Settings.Default.SwatDir, "Content", "System", "SWAT4.ini");
                // Each call stands on its own line, so the User.ini edit still runs when the INI
                // edit fails; success is announced only if both files were saved.
                var normalSet = SetNameProperty("[URL]", normalIni);

                var normalUser = Path.Combine(Settings.Default.SwatDir, "Content", "System", "User.ini");
                var normalUserSet = SetNameProperty("[DefaultPlayer]", normalUser);

                if (normalSet && normalUserSet)
                {
                    NotificationForm.AddNotification(Environment.UserName + " is now your player name for SWAT4", NotificationForm.NotifyType.Success);
                }

                var expIni = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "SWAT4X.ini");
                var expSet = SetNameProperty("[URL]", expIni);

                var expUser = Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System", "User.ini");
                var expUserSet = SetNameProperty("[DefaultPlayer]", expUser);

                if (expSet && expUserSet)
                {
                    NotificationForm.AddNotification(Environment.UserName + " is now your player name for SWAT4 TSS", NotificationForm.NotifyType.Success);
                }
            }
        }

        /// <summary>
        /// Missing files are reported with their full path, unlike SetFullScreenRes, which shows
        /// only the file name.
        /// </summary>
        private bool SetNameProperty(string section, string fileName)
        {
            var userName = Environment.UserName;
            if (File.Exists(fileName))
            {
                var editor = new IniEditor(fileName);
                editor.ModifyValue(section, "Name", userName, false, true);
                return SaveIniEditor(editor);
            }
            NotificationForm.AddNotification("Could not find " + fileName, NotificationForm.NotifyType.Warning);
            return false;
        }

        private void btnApplyAll_Click(object sender, EventArgs e)
        {
            // One confirmation covers all tweaks; the backdrop and crouch handlers still show
            // their own prompts during the run.
            var question = MessageBox.Show("Are you sure you would like to apply all tweaks displayed?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (question == DialogResult.Yes)
            {
                // PerformClick raises each button's Click handler synchronously in this order, and
                // each handler posts its own outcome, so notifications arrive in this order.
                btnAllowDownloads.PerformClick();
                btnCreateEditorShortcut.PerformClick();
                btnDisableIntro.PerformClick();
                btnEnableDevTools.PerformClick();
                btnUseBackDrop.PerformClick();
                btnSetCtrlToCrouch.PerformClick();
                btnSetName.PerformClick();
                btnSetFullScreenRes.PerformClick();
                btnEnableWindowMode.PerformClick();
            }
        }

        /// <summary>
        /// Draws a text preview instead of loading a resource: the user name centred in magenta on
        /// black.
        /// </summary>
        private void btnSetName_MouseEnter(object sender, EventArgs e)
        {
            var bp = new Bitmap(422, 226);
            var label = "Change name to " + Environment.UserName + ".";
            using (var textFont = new Font("Tahoma", 15, FontStyle.Regular))
            using (var gp = Graphics.FromImage(bp))
            {
                gp.TextContrast = 1;
                var lsize = gp.MeasureString(label, textFont);
                // Centres the text. For a measured string 300 pixels wide and 24 high, x = 211 -
                // 150 = 61 and y = 113 - 12 = 101. bp.Width / 2 is integer division, which is
                // exact here because 422 and 226 are even. A label wider than 422 pixels gives a
                // negative x and is cut off on both sides.
                var ploc = new PointF(bp.Width / 2 - lsize.Width / 2, bp.Height / 2 - lsize.Height / 2);
                gp.FillRectangle(Brushes.Black, 0, 0, bp.Width, bp.Height);
                gp.DrawString(label, textFont, Brushes.Magenta, ploc);
            }
            // The bitmap is handed to the picture box without being disposed here;
            // Generic_MouseLeave disposes it.
            pictureBox.Image = bp;
        }

        private void btnSetFullScreenRes_MouseEnter(object sender, EventArgs e)
        {
            var bp = new Bitmap(422, 226);
            // The invariant culture formats the sizes the same way on every system, e.g. a 1920 by
            // 1080 screen gives the label "setres 1920x1080".
            var w = Screen.PrimaryScreen.Bounds.Size.Width.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var h = Screen.PrimaryScreen.Bounds.Size.Height.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var label = "setres " + w + "x" + h;
            using (var textFont = new Font("Tahoma", 18, FontStyle.Regular))
            using (var gp = Graphics.FromImage(bp))
            {
                gp.TextContrast = 1;
                var lsize = gp.MeasureString(label, textFont);
                // Same centring as btnSetName_MouseEnter, with a larger font.
                var ploc = new PointF(bp.Width / 2 - lsize.Width / 2, bp.Height / 2 - lsize.Height / 2);
                gp.FillRectangle(Brushes.Black, 0, 0, bp.Width, bp.Height);
                gp.DrawString(label, textFont, Brushes.LimeGreen, ploc);
            }
            pictureBox.Image = bp;
        }
    }
}
