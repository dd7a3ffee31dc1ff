using System.IO;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// A combo box that lists files by their names and gives back their full paths
    /// </summary>
    public class FileNameComboBox : ComboBox
    {
        /// <summary>
        /// Items holds only the file names, at the same indexes as _fileNames, so SelectedFullName
        /// can return the full path for the selected name.
        /// </summary>
        string[] _fileNames = new string[0];

        public string[] FileNames
        {
            get { return _fileNames; }
            set
            {
                _fileNames = value;
                Items.Clear();
                foreach (var fileName in value)
                {
                    Items.Add(Path.GetFileName(fileName));
                }
            }
        }

        public string SelectedFullName
        {
            // Returns null when nothing is selected (SelectedIndex is -1).
            get { return SelectedIndex == -1 ? null : _fileNames[SelectedIndex]; }
        }
    }
}
