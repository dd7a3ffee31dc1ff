/*
 * Exercises the ini editor at two levels: the grid control, driven through its combo boxes,
 * buttons, keys and mouse clicks, and the IniEditor class, which reads, changes and writes one
 * file. Each control test first builds a fresh game folder with Ui.MakeSwatDir and hosts the
 * control so its handles exist. It then checks the grid rows, the clipboard, the notification list
 * or the saved file. Notifications read as icon index then text, where 0 is an error, 1 a warning
 * and 2 a success.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SWAT_4_Automator.Tests
{
    public class IniEditorControlTests
    {
        [Fact]
        public void ListsBothGamesIniFilesWithTheReadOnlyOnesOnlyWhenAskedAndShowsTheChosenOnesRows()
        {
            Ui.MakeSwatDir();
            var control = Ui.Host(new IniEditorControl());
            // The first combo lists the Content game's files and the second the expansion's.
            // Neither shows the read-only Default.ini that MakeSwatDir puts in each System folder.
            var content = Ui.Find<ComboBox>(control, "comboContentFiles");
            var expansion = Ui.Find<ComboBox>(control, "comboContentTSSFiles");
            Assert.Equal(new[] { "SWAT4.ini", "User.ini" }, content.Items.Cast<string>());
            Assert.Equal(new[] { "SWAT4X.ini", "User.ini" }, expansion.Items.Cast<string>());

            // Ticking the read-only box adds Default.ini, sorted first, so index 2 below is
            // User.ini.
            control.SetReadOnlyCheckBox(true);
            Assert.Equal(new[] { "Default.ini", "SWAT4X.ini", "User.ini" }, expansion.Items.Cast<string>());

            control.ContentTSSComboIndex = 2;
            // Each row is joined as key, value and section. Blank lines give no row, and Ctrl=
            // gives an empty value.
            var rows = Ui.Find<DataGridView>(control, "dataGridView").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
            Assert.Equal(new[] { "Name|Player|[DefaultPlayer]", "Class|SwatGame.SwatPlayer|[DefaultPlayer]", "Ctrl||[Engine.Input]", "Shift|Walking|[Engine.Input]" }, rows);
        }

        [Fact]
        public void EditsInTheGridReachTheFileOnSaveWithEveryOtherLineAsItWas()
        {
            var swat = Ui.MakeSwatDir();
            var control = Ui.Host(new IniEditorControl());
            var grid = Ui.Find<DataGridView>(control, "dataGridView");
            // Index 0 loads SWAT4.ini, whose rows run from Protocol=unreal at 0 to
            // StartupFullscreen=True at 10.
            control.ContentComboIndex = 0;

            grid.CurrentCell = grid.Rows[3].Cells[1];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "../Maps/*.swat";
            grid.EndEdit();
            // A right click on the value cell of row 10 flips StartupFullscreen from True to
            // False.
            Ui.Call(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, 10, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            AddKey(control, "[IpDrv.TcpNetDriver]", "MaxClientRate", "20000", false);
            AddKey(control, "[My.Section]", "Foo", "Bar", true);
            // The key already exists in another case, so the editor changes its value instead of
            // adding a line, and reports this as a warning.
            AddKey(control, "[Engine.GameEngine]", "enabledevtools", "True", false);
            Assert.Contains("1: Key enabledevtools adready exists under section [Engine.GameEngine], the value was adjusted appropriately", Ui.Notifications());

            grid.ClearSelection();
            // Row 4 is Suppress=DevLoad, and the Delete key below removes the current row 0,
            // Protocol=unreal.
            grid.Rows[4].Selected = true;
            Ui.Find<Button>(control, "btnRemoveSelected").PerformClick();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Ui.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.True(control.IniModified);
            Ui.Find<Button>(control, "btnSaveChanges").PerformClick();

            // The expected file is the original with the two removed lines gone and the two edits
            // made. MaxClientRate follows the last key of its section, and the new section is
            // appended after a blank line. Only the first EnableDevTools changes, and the comment
            // line stays.
            var expected = Ui.Swat4Ini.Replace("Protocol=unreal\r\n", "").Replace("Suppress=DevLoad\r\n", "")
                .Replace("Paths=../Maps/*.s4m", "Paths=../Maps/*.swat").Replace("StartupFullscreen=True", "StartupFullscreen=False")
                .Replace("AllowDownloads=False\r\n", "AllowDownloads=False\r\nMaxClientRate=20000\r\n")
                .Replace("[Engine.GameEngine]\r\nEnableDevTools=False", "[Engine.GameEngine]\r\nEnableDevTools=True") + "\r\n[My.Section]\r\nFoo=Bar\r\n";
            Assert.Equal(expected, File.ReadAllText(Path.Combine(swat, "Content", "System", "SWAT4.ini")));
            Assert.False(control.IniModified);
            Assert.Contains("2: Changes Saved", Ui.Notifications());
        }

        [Fact]
        public void CtrlCCopiesTheSelectedValueAndSavingWithNoFileSaysSo()
        {
            Ui.MakeSwatDir();
            var control = Ui.Host(new IniEditorControl());
            // Saving before any file is chosen reports an error.
            Ui.Find<Button>(control, "btnSaveChanges").PerformClick();
            Assert.Contains("0: No file loaded to save", Ui.Notifications());

            control.ContentComboIndex = 0;
            var grid = Ui.Find<DataGridView>(control, "dataGridView");
            grid.ClearSelection();
            grid.Rows[2].Selected = true;
            Ui.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            // Ctrl+C copies the value cell of the selected row, not its key.
            Assert.Equal("../System/*.u", Clipboard.GetText());

            grid.ClearSelection();
            // Neither this copy with no row selected nor the later copy of User.ini's empty Ctrl
            // value may replace the clipboard text.
            Ui.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            control.ContentComboIndex = 1;
            grid.ClearSelection();
            grid.Rows[2].Selected = true;
            Ui.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            Assert.Equal("../System/*.u", Clipboard.GetText());
        }

        static void AddKey(IniEditorControl control, string section, string key, string value, bool createSection)
        {
            // The add-key dialog is modal, so its fields are filled from the OnDialogs timer.
            // Setting DialogResult closes it as if OK were pressed, and the using block stops the
            // answering once the click returns.
            using (Ui.OnDialogs(f =>
            {
                Ui.Find<ComboBox>(f, "comboSection").Text = section;
                Ui.Find<CheckBox>(f, "chkAutoCreateSection").Checked = createSection;
                Ui.Find<TextBox>(f, "txtKey").Text = key;
                Ui.Find<TextBox>(f, "txtValue").Text = value;
                f.DialogResult = DialogResult.OK;
            }))
                Ui.Find<Button>(control, "btnAddKey").PerformClick();
        }
    }

    public class IniEditorTests
    {
        /// <summary>
        /// Writes through code page 28591 so the accented character can be read back with the same
        /// encoding.
        /// </summary>
        static string Write(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, Encoding.GetEncoding(28591).GetBytes(text));
            return path;
        }

        [Fact]
        public void SavesEveryLineItDidNotEditByteForByte()
        {
            var path = Write("; caf\u00e9=menu\n[Engine.GameEngine]\n  CacheSizeMegs = 32\n\nEnableDevTools=False");
            var editor = new IniEditor(path);
            // Section and key match regardless of case. Only that line is rewritten, keeping the
            // file's casing, its LF endings and its lack of a final newline.
            Assert.True(editor.ModifyValue("[engine.gameengine]", "enabledevtools", "True", false, false));
            // Save returns null on success.
            Assert.Null(editor.Save());
            Assert.Equal("; caf\u00e9=menu\n[Engine.GameEngine]\n  CacheSizeMegs = 32\n\nEnableDevTools=True", File.ReadAllText(path, Encoding.GetEncoding(28591)));
            // GetPairs trims the spaces around keys and values, and skips the comment before any
            // section.
            Assert.Equal(new[] { "CacheSizeMegs=32|[Engine.GameEngine]", "EnableDevTools=True|[Engine.GameEngine]" },
                editor.GetPairs().Select(p => p.KeyName + "=" + p.Value + "|" + p.Section));
        }

        [Fact]
        public void AddsAMissingKeyOnlyWhereAskedAndASectionOnlyWhenToldTo()
        {
            var path = Write("[URL]\r\nName=Player\r\n");
            var editor = new IniEditor(path);
            // Each call is refused with false and leaves the file as written. The cases are a key
            // absent from its section, a section absent from the file, and the six-argument form
            // given Player2 while the file holds Player.
            Assert.False(editor.ModifyValue("[URL]", "Map", "Index.s4m", false, false));
            Assert.False(editor.ModifyValue("[Engine.Input]", "Ctrl", "Duck", false, true));
            Assert.False(editor.ModifyValue("[URL]", "Name", "Other", "Player2", false, false));
            editor.Save();
            Assert.Equal("[URL]\r\nName=Player\r\n", File.ReadAllText(path));
        }

        [Fact]
        public void SaveHandsBackWhatWentWrong()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "User.ini"), "[DefaultPlayer]\r\n");
            var editor = new IniEditor(Path.Combine(dir, "User.ini"));
            // Deleting the folder after loading makes the write fail, and Save returns that
            // exception instead of throwing it.
            Directory.Delete(dir, true);
            Assert.IsAssignableFrom<IOException>(editor.Save());
        }
    }
}
