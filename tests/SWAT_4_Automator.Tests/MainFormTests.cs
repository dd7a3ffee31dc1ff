/*
 * Tests the main window: the warning shown when a game process is running and the tab and window
 * bounds that Settings keep between runs. It also covers choosing the game folder with its ini
 * backups, the notification list, and the prompt to save a modified ini file on close. Modal
 * dialogs are answered through Ui.OnDialogs, and notifications are read through Ui.Notifications
 * as icon index and text.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SWAT_4_Automator.Properties;
using Xunit;

namespace SWAT_4_Automator.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartsAsProgramDoesWarnsOfARunningGameAndTheNextStartRestoresWhatClosingSaved()
        {
            Ui.MakeSwatDir();
            // These start values must be overwritten, so the values restored below can only come
            // from what Close saved.
            Settings.Default.TabIndex = 0;
            Settings.Default.MainFormBounds = new Rectangle(-1, -1, -1, -1);
            // A copy of sleep named swat4 runs for 30 seconds while the form is built. It is
            // killed before Show, so the warning must come from the check made during
            // construction.
            File.Copy("/bin/sleep", "swat4");
            Process.Start("chmod", "+x swat4").WaitForExit();

            MainForm form;
            using (var game = Process.Start(Path.GetFullPath("swat4"), "30"))
            {
                form = new MainForm(new[] { "-nosplash" });
                game.Kill();
                game.WaitForExit();
            }
            form.Show();
            Assert.Contains("1: For many of the changes to apply you must restart SWAT4", Ui.Notifications());
            var tabs = Ui.Find<TabControl>(form, "tabControl");
            Assert.Equal("SWAT 4 Assistant", form.Text);
            Assert.Equal(new[] { "Ini Editor", "Express Edit", "Text Color Coding", "Console Commands", "Screenshots" },
                tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.True(tabs.Enabled);
            Assert.True(NotificationForm.Current.Visible);

            tabs.SelectedIndex = 3;
            form.Bounds = new Rectangle(20, 30, 900, 600);
            form.Close();
            // Reload drops the in-memory settings and reads the stored ones, which shows that
            // Close persisted them.
            Settings.Default.Reload();

            var next = new MainForm(new[] { "-nosplash" });
            next.Show();
            Assert.Equal(3, Ui.Find<TabControl>(next, "tabControl").SelectedIndex);
            Assert.Equal(new Rectangle(20, 30, 900, 600), next.Bounds);
            next.Close();
        }

        [Fact]
        public void PickingTheFolderWarnsOfWhatIsMissingFillsTheTabsAndBacksUpTheIniFiles()
        {
            var swat = Ui.MakeSwatDir();
            Settings.Default.SwatDir = string.Empty;
            var form = new MainForm(new[] { "-nosplash" });
            form.Show();
            // With no backups yet, exploring them only warns.
            Ui.Find<Button>(form, "btnExploreBackups").PerformClick();
            Assert.Contains("1: You have made no backups yet", Ui.Notifications());

            // With ContentExpansion renamed, the folder is incomplete: SetSwatDir warns but still
            // accepts it and fills the label, the setting and the tabs.
            Directory.Move(Path.Combine(swat, "ContentExpansion"), Path.Combine(swat, "Expansion"));
            Ui.Call(form, "SetSwatDir", swat);
            // The backup prompt is modal, so its Yes button is pressed from the dialog timer.
            using (Ui.OnDialogs(f => Ui.Find<Button>(f, "btnYes").PerformClick()))
                Ui.Call(form, "ShowBackupPrompt");

            Assert.Contains("1: The SWAT4 directory set does not seem to contain a \"ContentExpansion\" directory", Ui.Notifications());
            Assert.Equal(swat, Ui.Find<Label>(form, "lblDir").Text);
            Assert.Equal(swat, Settings.Default.SwatDir);
            Assert.True(Ui.Find<TabControl>(form, "tabControl").Enabled);
            Assert.Equal(new[] { "SWAT4.ini", "User.ini" }, Ui.Find<ComboBox>(form, "comboContentFiles").Items.Cast<string>());
            // The backup copies every ini in Content/System, the read-only Default.ini included,
            // under the current directory. It makes no folder for the missing expansion.
            Assert.Equal(new[] { "Default.ini", "SWAT4.ini", "User.ini" }, Directory.GetFiles(Path.Combine("Backups", "Content")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(Ui.Swat4Ini, File.ReadAllText(Path.Combine("Backups", "Content", "SWAT4.ini")));
            Assert.False(Directory.Exists(Path.Combine("Backups", "ContentExpansion")));
            Assert.Contains("2: Your ini files were backed up to Backups", Ui.Notifications());
            form.Close();
        }

        [Fact]
        public void NotificationsAreEachListedWithTheirIconsToggledAndCleared()
        {
            Ui.MakeSwatDir();
            var form = new MainForm(new[] { "-nosplash" });
            form.Show();
            // These lines drain and clear the startup notifications and hide the window, so only
            // the three added below are seen.
            Ui.Notifications();
            Ui.Find<Button>(NotificationForm.Current, "btnClear").PerformClick();
            NotificationForm.Current.Hide();

            NotificationForm.AddNotification("Failed", NotificationForm.NotifyType.Error);
            NotificationForm.AddNotification("Careful", NotificationForm.NotifyType.Warning);
            NotificationForm.AddNotification("Done", NotificationForm.NotifyType.Success);
            // Adding a notification shows the hidden window again.
            Assert.True(NotificationForm.Current.Visible);
            // Newest comes first. Error, warning and success map to icon indexes 0, 1 and 2.
            Assert.Equal(new[] { "2: Done", "1: Careful", "0: Failed" }, Ui.Notifications());

            // The view button toggles the window's visibility.
            Ui.Find<Button>(form, "btnViewNotifications").PerformClick();
            Assert.False(NotificationForm.Current.Visible);
            Ui.Find<Button>(form, "btnViewNotifications").PerformClick();
            Assert.True(NotificationForm.Current.Visible);
            Ui.Find<Button>(NotificationForm.Current, "btnClear").PerformClick();
            Assert.Empty(Ui.Notifications());

            string about = null;
            Form aboutForm = null;
            // The About dialog's first control holds the name and version. Once closed from the
            // timer, it must be disposed by the time the click returns.
            using (Ui.OnDialogs(f => { about = f.Controls.Cast<Control>().First().Text; aboutForm = f; f.Close(); }))
                Ui.Find<Button>(form, "btnAbout").PerformClick();
            Assert.StartsWith("SWAT 4 Assistant\nVersion ", about);
            Assert.True(aboutForm.IsDisposed);
            form.Close();
        }

        [Fact]
        public void ClosingWithAModifiedIniFileAsksToSaveItAndCancelKeepsTheWindow()
        {
            var swat = Ui.MakeSwatDir();
            var form = new MainForm(new[] { "-nosplash" });
            form.Show();
            var editor = form.ActiveIniEditorControl;
            editor.ContentComboIndex = 0;
            editor.IniModified = true;

            // Cancel keeps the form open.
            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.Cancel))
                form.Close();
            Assert.True(form.Visible);

            // Right-clicking the value of row 6, the first EnableDevTools, toggles it to True.
            // Answering Yes saves that change before the form closes.
            Ui.Call(Ui.Find<DataGridView>(form, "dataGridView"), "OnCellMouseClick",
                new DataGridViewCellMouseEventArgs(1, 6, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            using (Ui.OnDialogs(f => f.DialogResult = DialogResult.Yes))
                form.Close();
            Assert.False(form.Visible);
            Assert.Contains("EnableDevTools=True\r\nServerPackages", File.ReadAllText(Path.Combine(swat, "Content", "System", "SWAT4.ini")));
        }
    }
}
