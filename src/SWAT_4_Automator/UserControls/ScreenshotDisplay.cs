using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Shows one screenshot scaled to its size, without holding the file open
    /// </summary>
    public class ScreenshotDisplay : PictureBox
    {
        String _fileName;

        public ScreenshotDisplay()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public String FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                Image = new Bitmap(new MemoryStream(File.ReadAllBytes(value)));
            }
        }
    }
}
