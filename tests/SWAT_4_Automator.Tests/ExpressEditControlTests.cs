/*
 * Tests ExpressEditControl by clicking its buttons and checking the files left on disk. Most tests
 * compare the four ini files of both games with the starting texts, with only the lines each tweak
 * should touch changed. Others check the backdrop backups, the desktop shortcuts, the hover
 * preview and the notifications for a missing file, a failed save and an unset folder. xUnit makes
 * a new instance for each test, so the field initializers run again every time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using SWAT_4_Automator.Properties;
using Xunit;
using File = System.IO.File;

namespace SWAT_4_Automator.Tests
{
    public class ExpressEditControlTests
    {
        readonly string _swat = Ui.MakeSwatDir();
        readonly ExpressEditControl _control = Ui.Host(new ExpressEditControl());

        /// <summary>
        /// Reads a file from the System folder of Content or ContentExpansion under the test's game
        /// folder.
        /// </summary>
        string Read(string game, string file)
        {
            return File.ReadAllText(Path.Combine(_swat, game, "System", file));
        }

        /// <summary>
        /// Both games' files hold just these lines changed
        /// </summary>
        void AssertIniFiles(string swat4Ini, string userIni)
        {
            // SWAT4.ini and the expansion's SWAT4X.ini must both equal one text, as must the two
            // User.ini files, so every tweak has to reach both games.
            Assert.Equal(swat4Ini, Read("Content", "SWAT4.ini"));
            Assert.Equal(swat4Ini, Read("ContentExpansion", "SWAT4X.ini"));
            Assert.Equal(userIni, Read("Content", "User.ini"));
            Assert.Equal(userIni, Read("ContentExpansion", "User.ini"));
        }

        void Click(string button)
        {
            Ui.Find<Button>(_control, button).PerformClick();
        }

        static string FullScreen(string ini)
        {
            // Expects the 800 by 600 viewport to become the primary screen's size; on an 800 by
            // 600 screen the expected text equals the starting text.
            return ini.Replace("FullscreenViewportX=800", "FullscreenViewportX=" + Screen.PrimaryScreen.Bounds.Width)
                .Replace("FullscreenViewportY=600", "FullscreenViewportY=" + Screen.PrimaryScreen.Bounds.Height);
        }

        [Fact]
        public void FullScreenResolutionBecomesTheScreensSize()
        {
            Click("btnSetFullScreenRes");
            AssertIniFiles(FullScreen(Ui.Swat4Ini), Ui.UserIni);
        }

        [Fact]
        public void WindowedModeDropsTheSuppressLine()
        {
            Click("btnEnableWindowMode");
            // The whole line, with its CRLF, must be gone rather than left blank.
            AssertIniFiles(Ui.Swat4Ini.Replace("Suppress=WindowedMode\r\n", ""), Ui.UserIni);
        }

        [Fact]
        public void DevToolsAreEnabledForTheGameAndTheEditor()
        {
            Click("btnEnableDevTools");
            AssertIniFiles(Ui.Swat4Ini.Replace("EnableDevTools=False", "EnableDevTools=True"), Ui.UserIni);
        }

        [Fact]
        public void CtrlTogglesCrouchingWhenTheToggleIsChosen()
        {
            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.Yes))
                Click("btnSetCtrlToCrouch");
            // Ctrl, empty at the start, must become ToggleCrouching 0 in both User.ini files while
            // SWAT4.ini stays as it was.
            AssertIniFiles(Ui.Swat4Ini, Ui.UserIni.Replace("Ctrl=\r\n", "Ctrl=ToggleCrouching 0\r\n"));
        }

        [Fact]
        public void BlankBackdropKeepsTheOldSceneInBackupsAndGoesToBothMapsFolders()
        {
            File.WriteAllText(Path.Combine(_swat, "Content", "Maps", "swat_splashscene.s4m"), "old scene");
            File.WriteAllText(Path.Combine(_swat, "ContentExpansion", "Maps", "swat_splashscene.s4m"), "old TSS scene");
            // A file named Backups in the working folder blocks creating a Backups folder there,
            // and after this first click both old scenes must still be in place.
            File.WriteAllText("Backups", "a file where the folder goes");
            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.Yes))
                Click("btnUseBackDrop");
            Assert.Equal("old scene", File.ReadAllText(Path.Combine(_swat, "Content", "Maps", "swat_splashscene.s4m")));
            Assert.Equal("old TSS scene", File.ReadAllText(Path.Combine(_swat, "ContentExpansion", "Maps", "swat_splashscene.s4m")));

            // With the blocking file gone, the second click must copy the base scene to Backups
            // and the expansion scene to Backups/ContentExpansion, then write the bundled splash
            // scene into both Maps folders.
            File.Delete("Backups");
            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.Yes))
                Click("btnUseBackDrop");
            Assert.Equal("old scene", File.ReadAllText(Path.Combine("Backups", "swat_splashscene.s4m")));
            Assert.Equal("old TSS scene", File.ReadAllText(Path.Combine("Backups", "ContentExpansion", "swat_splashscene.s4m")));
            Assert.Equal(Resources.swat_splashscene, File.ReadAllBytes(Path.Combine(_swat, "Content", "Maps", "swat_splashscene.s4m")));
            Assert.Equal(Resources.swat_splashscene, File.ReadAllBytes(Path.Combine(_swat, "ContentExpansion", "Maps", "swat_splashscene.s4m")));
        }

        [Fact]
        public void DownloadsAreAllowed()
        {
            Click("btnAllowDownloads");
            AssertIniFiles(Ui.Swat4Ini.Replace("AllowDownloads=False", "AllowDownloads=True"), Ui.UserIni);
        }

        [Fact]
        public void DesktopShortcutsSkipTheIntroAndTheEditorGetsOne()
        {
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // A SWAT 4.lnk shortcut pointing at the game's Swat4.exe is created on the real
            // desktop before the click that must set its Arguments to -nointro.
            var game = (IWshShortcut)new WshShell().CreateShortcut(Path.Combine(desktop, "SWAT 4.lnk"));
            game.TargetPath = Path.Combine(_swat, "Content", "System", "Swat4.exe");
            game.Save();

            Click("btnDisableIntro");
            Click("btnCreateEditorShortcut");

            Assert.Equal("-nointro", ((IWshShortcut)new WshShell().CreateShortcut(Path.Combine(desktop, "SWAT 4.lnk"))).Arguments);
            var editor = (IWshShortcut)new WshShell().CreateShortcut(Path.Combine(desktop, "SWAT Editor.lnk"));
            // The editor shortcut must target the expansion's SwatEd.exe and start in that same
            // System folder.
            Assert.Equal(Path.Combine(_swat, "ContentExpansion", "System", "SwatEd.exe"), editor.TargetPath);
            Assert.Equal(Path.Combine(_swat, "ContentExpansion", "System"), editor.WorkingDirectory);
        }

        [Fact]
        public void PlayerNameIsTheUsersAndIsPreviewedOnHover()
        {
            // Hovering over btnSetName must put a preview into pictureBox, and leaving must clear
            // it.
            var pictureBox = Ui.Find<PictureBox>(_control, "pictureBox");
            Ui.Call(_control, "btnSetName_MouseEnter", _control, EventArgs.Empty);
            var preview = pictureBox.Image;
            Assert.NotNull(preview);
            Ui.Call(_control, "Generic_MouseLeave", _control, EventArgs.Empty);
            Assert.Null(pictureBox.Image);
            // Width throwing ArgumentException shows that the preview image was disposed and not
            // just detached.
            Assert.Throws<ArgumentException>(() => preview.Width);

            Click("btnSetName");
            // Name=Player must become the Windows user name in all four files.
            AssertIniFiles(Ui.Swat4Ini.Replace("Name=Player", "Name=" + Environment.UserName), Ui.UserIni.Replace("Name=Player", "Name=" + Environment.UserName));

            // Opening User.ini with read-only sharing makes the second save fail; Single then
            // requires exactly one notification ending in that text after both clicks.
            using (new FileStream(Path.Combine(_swat, "Content", "System", "User.ini"), FileMode.Open, FileAccess.Read, FileShare.Read))
                Click("btnSetName");
            Assert.Single(Ui.Notifications(), n => n.EndsWith(" is now your player name for SWAT4"));
        }

        [Fact]
        public void ApplyAllDoesEveryTweak()
        {
            // Answering No must leave every ini file as it was; answering Yes must apply every
            // tweak at once, the backdrop included.
            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.No))
                Click("btnApplyAll");
            AssertIniFiles(Ui.Swat4Ini, Ui.UserIni);

            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.Yes))
                Click("btnApplyAll");
            var ini = FullScreen(Ui.Swat4Ini).Replace("Suppress=WindowedMode\r\n", "").Replace("EnableDevTools=False", "EnableDevTools=True")
                .Replace("AllowDownloads=False", "AllowDownloads=True").Replace("Name=Player", "Name=" + Environment.UserName);
            AssertIniFiles(ini, Ui.UserIni.Replace("Ctrl=\r\n", "Ctrl=ToggleCrouching 0\r\n").Replace("Name=Player", "Name=" + Environment.UserName));
            Assert.Equal(Resources.swat_splashscene, File.ReadAllBytes(Path.Combine(_swat, "ContentExpansion", "Maps", "swat_splashscene.s4m")));
        }

        [Fact]
        public void AMissingFolderFileOrFailedSaveIsReported()
        {
            // Without SWAT4X.ini, the click must report the missing expansion file in a
            // notification.
            File.Delete(Path.Combine(_swat, "ContentExpansion", "System", "SWAT4X.ini"));
            Click("btnAllowDownloads");
            Assert.Contains("1: Could not find SWAT4X.ini of the expansion pack", Ui.Notifications());

            var editor = new IniEditor(Path.Combine(_swat, "Content", "System", "SWAT4.ini"));
            // Deleting the whole game folder after the editor has read SWAT4.ini makes
            // SaveIniEditor return false and report the file's path.
            Directory.Delete(_swat, true);
            Assert.False((bool)Ui.Call(_control, "SaveIniEditor", editor));
            Assert.Contains("0: Could not save changes to: " + editor.FilePath, Ui.Notifications());

            // An empty SwatDir setting must give the SWAT Directory not set notification.
            Settings.Default.SwatDir = string.Empty;
            Click("btnEnableDevTools");
            Assert.Contains("0: SWAT Directory not set", Ui.Notifications());
        }
    }
}
