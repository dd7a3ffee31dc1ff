/*
 * Swaps the button's Image on mouse enter, leave and down, each to its own property; a null
 * property leaves the current image in place. Mouse up is not handled, so after a click the down
 * image stays until the mouse leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// A button whose image changes as the mouse enters, leaves and presses it
    /// </summary>
    public class RolloverButton : Button
    {
        public Image MouseEnterImage { get; set; }

        public Image MouseLeaveImage { get; set; }

        public Image MouseDownImage { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (MouseEnterImage != null)
                Image = MouseEnterImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (MouseLeaveImage != null)
                Image = MouseLeaveImage;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (MouseDownImage != null)
                Image = MouseDownImage;
        }
    }
}
