/*
 * Displays an image file zoomed to fit the box while keeping its aspect ratio.
 */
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
                Image oldImage = Image;
                // Reading all the bytes into memory closes the file at once. A missing or
                // unreadable file throws here, with _fileName already set and the old image still
                // shown.
                Image = new Bitmap(new MemoryStream(File.ReadAllBytes(value)));
                // The old image is disposed only after the new one is assigned, so the box never
                // shows a disposed image.
                if (oldImage != null)
                    oldImage.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Image != null)
                Image.Dispose();
            base.Dispose(disposing);
        }
    }
}
