using System;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// A button that clicks audibly
    /// </summary>
    public class SoundButton : Button
    {
        protected override void OnClick(EventArgs e)
        {
            // The sound plays before base.OnClick, so it is heard before any handler runs.
            Misc.PlaySound(Properties.Resources.DropDownClick);
            base.OnClick(e);
        }
    }
}
