// Stand-in for IWshRuntimeLibrary, the Windows Script Host object model: a Windows COM component that
// other hosts lack. It holds only what ExpressEditControl calls, and keeps a shortcut as plain text
// lines (TargetPath=, Arguments=, WorkingDirectory=) instead of the Windows .lnk format.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string Arguments { get; set; }

        string WorkingDirectory { get; set; }

        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// The shortcut at that path: read from it where one exists, written there by Save
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        class WshShortcut : IWshShortcut
        {
            readonly string _path;

            public WshShortcut(string path)
            {
                _path = path;
                TargetPath = Arguments = WorkingDirectory = string.Empty;
                if (!File.Exists(path))
                    return;

                foreach (var line in File.ReadAllLines(path))
                {
                    var value = line.Substring(line.IndexOf('=') + 1);
                    if (line.StartsWith("TargetPath="))
                        TargetPath = value;
                    else if (line.StartsWith("Arguments="))
                        Arguments = value;
                    else if (line.StartsWith("WorkingDirectory="))
                        WorkingDirectory = value;
                }
            }

            public string TargetPath { get; set; }

            public string Arguments { get; set; }

            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllLines(_path, new[] { "TargetPath=" + TargetPath, "Arguments=" + Arguments, "WorkingDirectory=" + WorkingDirectory });
            }
        }
    }
}
