using System.IO;
using System.Media;

namespace SWAT_4_Automator
{
    static class Misc
    {
        /// <summary>
        /// Plays a wave sound without waiting for it to end
        /// </summary>
        public static void PlaySound(Stream sound)
        {
            new SoundPlayer(sound).Play();
        }

        /// <summary>
        /// Plays a wave sound and waits for it to end
        /// </summary>
        public static void PlaySoundSync(Stream sound)
        {
            new SoundPlayer(sound).PlaySync();
        }
    }
}
