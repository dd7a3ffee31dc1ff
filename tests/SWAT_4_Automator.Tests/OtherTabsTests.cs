/*
 * Tests the screenshot, text colour and console command tabs, each hosted alone in an 850 by 480
 * window. xUnit builds a new test class instance for each test, so every screenshot test gets a
 * fresh game folder with three bitmaps in Content/System and two in ContentExpansion/System.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SWAT_4_Automator.Tests
{
    public class ScreenshotControlTests
    {
        readonly string _swat = Ui.MakeSwatDir();
        readonly ScreenshotControl _control = Ui.Host(new ScreenshotControl());

        /// <summary>
        /// The previews are the children of the layout panel.
        /// </summary>
        Control[] Previews()
        {
            return Ui.Find<Panel>(_control, "pnlLayout").Controls.Cast<Control>().ToArray();
        }

        [Fact]
        public void LoadsEitherGamesScreenshotsAsPreviewsInRowsThatTheSliderResizes()
        {
            // True loads the expansion's two screenshots, and false loads the three of the Content
            // game.
            _control.LoadScreenshotsFromSWAT4(true);
            Assert.Equal(2, Previews().Length);

            _control.LoadScreenshotsFromSWAT4(false);
            var previews = Previews().Cast<ScreenshotDisplay>().ToArray();
            Assert.Equal(new[] { "Shot0000.bmp", "Shot0001.bmp", "Shot0002.bmp" }, previews.Select(p => Path.GetFileName(p.FileName)).OrderBy(n => n));
            // At the default width a preview is 400 by 300: two fit across the 850-wide window,
            // and the third starts a new row.
            Assert.Equal(new Size(400, 300), previews[0].Size);
            Assert.Equal(previews[0].Top, previews[1].Top);
            Assert.True(previews[2].Top > previews[0].Bottom);

            var trackBar = Ui.Find<TrackBar>(_control, "trackBar");
            trackBar.Value = 256;
            // The handler is called directly because setting Value does not raise Scroll. At 256
            // wide each preview is 256 by 192, and all three share one row.
            Ui.Call(_control, "trackBar_Scroll", trackBar, EventArgs.Empty);
            Assert.All(Previews(), p => Assert.Equal(new Size(256, 192), p.Size));
            Assert.Equal(previews[0].Top, previews[2].Top);
            Assert.Equal(256, _control.ScreenshotWidth);
        }

        [Fact]
        public void MoveAllPutsBothGamesScreenshotsIntoPicturesRenamingTakenNames()
        {
            var pictures = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "SWAT4 Screenshots");
            _control.LoadScreenshotsFromSWAT4(false);
            var shown = Previews();
            Ui.Find<Button>(_control, "btnMove").PerformClick();

            Assert.Empty(Previews());
            Assert.All(shown, p => Assert.True(p.IsDisposed));
            Assert.Empty(Directory.GetFiles(Path.Combine(_swat, "Content", "System"), "*.bmp"));
            // Both games have Shot0000 and Shot0001, so one of each pair gets a (2) suffix. Five
            // files arrive and no bitmap stays behind.
            Assert.Equal(new[] { "Shot0000 (2).bmp", "Shot0000.bmp", "Shot0001 (2).bmp", "Shot0001.bmp", "Shot0002.bmp" },
                Directory.GetFiles(pictures).Select(Path.GetFileName).OrderBy(n => n));

            // A name already taken twice makes the next move choose (3).
            File.Copy(Path.Combine(pictures, "Shot0000.bmp"), Path.Combine(_swat, "Content", "System", "Shot0000.bmp"));
            Ui.Find<Button>(_control, "btnMove").PerformClick();
            Assert.True(File.Exists(Path.Combine(pictures, "Shot0000 (3).bmp")));
        }

        [Fact]
        public void DeleteAllRemovesBothGamesScreenshots()
        {
            _control.LoadScreenshotsFromSWAT4(false);
            var shown = Previews();
            Ui.Find<Button>(_control, "btnDeleteAll").PerformClick();

            Assert.Empty(Previews());
            Assert.All(shown, p => Assert.True(p.IsDisposed));
            Assert.Empty(Directory.GetFiles(Path.Combine(_swat, "Content", "System"), "*.bmp"));
            Assert.Empty(Directory.GetFiles(Path.Combine(_swat, "ContentExpansion", "System"), "*.bmp"));
        }
    }

    public class TextColorCodingControlTests
    {
        [Fact]
        public void ColoursTheSelectedTextAndCopiesTheCodedText()
        {
            Ui.MakeSwatDir();
            var control = Ui.Host(new TextColorCodingControl());
            var textBox = Ui.Find<TextBox>(control, "textBox");
            textBox.Text = "Hello SWAT";
            textBox.Select(6, 4);

            // Each channel becomes two uppercase hex digits, so 255, 10, 0 gives FF0A00. The
            // selection is wrapped in [c=FF0A00] and [\c].
            Ui.Call(control, "ColorSelection", Color.FromArgb(255, 10, 0));
            Ui.Find<Button>(control, "btnCopy").PerformClick();

            Assert.Equal("Hello [c=FF0A00]SWAT[\\c]", textBox.Text);
            Assert.Equal("Hello [c=FF0A00]SWAT[\\c]", Clipboard.GetText());
        }
    }

    public class ConsoleCommandsControlTests
    {
        [Fact]
        public void ListsTheCommandsWithWhatEachDoesAndCopiesTheSelectedOne()
        {
            var control = Ui.Host(new ConsoleCommandsControl());
            var listView = Ui.Find<ListView>(control, "listView");
            var ghost = listView.Items.Cast<ListViewItem>().Single(i => i.Text == "ghost");
            // The second column holds what each command does.
            Assert.Equal("Lets you fly through walls (needs dev tools)", ghost.SubItems[1].Text);

            ghost.Selected = true;
            // Ctrl+C copies the command name, not its description.
            Ui.Call(listView, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            Assert.Equal("ghost", Clipboard.GetText());
        }
    }
}
