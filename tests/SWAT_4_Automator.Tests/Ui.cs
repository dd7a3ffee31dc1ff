/*
 * Supplies the helpers every test uses. They build a throwaway SWAT 4 folder and point the
 * program's settings, current directory and notification window at it. They also find controls by
 * name, call non-public members by reflection, host a control, answer modal dialogs and read
 * notifications. Tests share this global state, the clipboard and Settings.Default, which is why
 * the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SWAT_4_Automator.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would, and makes the SWAT 4 folder they work on
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Two sections repeat a key, two sections hold EnableDevTools, and a comment ends the
        /// file, so tests can check that an edit changes one line and leaves the rest.
        /// </summary>
        public const string Swat4Ini = "[URL]\r\nProtocol=unreal\r\nName=Player\r\n\r\n[Core.System]\r\nPaths=../System/*.u\r\nPaths=../Maps/*.s4m\r\nSuppress=DevLoad\r\nSuppress=WindowedMode\r\n\r\n"
            + "[Engine.GameEngine]\r\nEnableDevTools=False\r\nServerPackages=SwatGame\r\n\r\n[WinDrv.WindowsClient]\r\nFullscreenViewportX=800\r\nFullscreenViewportY=600\r\nStartupFullscreen=True\r\n\r\n"
            + "[IpDrv.TcpNetDriver]\r\nAllowDownloads=False\r\n\r\n[SwatEd.UnrealEdEngine]\r\nEnableDevTools=False\r\n; a comment stays\r\n";

        /// <summary>
        /// Ctrl= gives a row with an empty value.
        /// </summary>
        public const string UserIni = "[DefaultPlayer]\r\nName=Player\r\nClass=SwatGame.SwatPlayer\r\n\r\n[Engine.Input]\r\nCtrl=\r\nShift=Walking\r\n";

        /// <summary>
        /// A new SWAT 4 folder, made the program's, with the current directory, desktop and pictures beside it
        /// </summary>
        public static string MakeSwatDir()
        {
            // A new GUID per call keeps each test's files apart. The root also holds the current
            // directory, Backups, and the desktop and pictures folders.
            var root = Path.Combine(Path.GetTempPath(), "swat4-" + Guid.NewGuid().ToString("N"));
            var dir = Path.Combine(root, "SWAT 4");
            foreach (var game in new[] { "Content", "ContentExpansion" })
            {
                var system = Path.Combine(dir, game, "System");
                Directory.CreateDirectory(system);
                Directory.CreateDirectory(Path.Combine(dir, game, "Maps"));
                // The Content game's main file is SWAT4.ini and the expansion's is SWAT4X.ini,
                // both with the same text.
                File.WriteAllText(Path.Combine(system, game == "Content" ? "SWAT4.ini" : "SWAT4X.ini"), Swat4Ini);
                File.WriteAllText(Path.Combine(system, "User.ini"), UserIni);
                File.WriteAllText(Path.Combine(system, "Default.ini"), "[Core.System]\r\n");
                // The ini editor lists this read-only Default.ini only when read-only files are
                // requested.
                new FileInfo(Path.Combine(system, "Default.ini")).IsReadOnly = true;
                for (var i = 0; i < (game == "Content" ? 3 : 2); i++)
                {
                    // Three 64 by 48 bitmaps go to Content and two to the expansion, named from
                    // Shot0000 upward, so the two games share names.
                    using (var shot = new System.Drawing.Bitmap(64, 48))
                        shot.Save(Path.Combine(system, "Shot000" + i + ".bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
                }
            }
            File.WriteAllText(Path.Combine(dir, "ContentExpansion", "System", "SwatEd.exe"), string.Empty);
            Environment.CurrentDirectory = root;
            Directory.CreateDirectory(Path.Combine(root, "Desktop"));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(root, "Desktop"));
            Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", Path.Combine(root, "Pictures"));
            Properties.Settings.Default.SwatDir = dir;
            // A new notification window drops what earlier tests left behind.
            NotificationForm.Current = new NotificationForm();
            return dir;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single fails unless exactly one control with that name exists at any depth.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static object Call(object target, string method, params object[] args)
        {
            var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            // The lookup finds members of any access, static or instance. A missing name makes the
            // Invoke call fail on null, and an overloaded name throws an ambiguous match.
            return target.GetType().GetMethod(method, flags).Invoke(target, args);
        }

        /// <summary>
        /// Shows the control in a window of its own, as a tab shows it
        /// </summary>
        public static T Host<T>(T control) where T : Control
        {
            var form = new Form { Width = 850, Height = 480 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // Showing the form creates the handles the control needs.
            form.Show();
            return control;
        }

        /// <summary>
        /// Hands every dialog that opens to answer, until disposed
        /// </summary>
        public static IDisposable OnDialogs(Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // A Windows Forms timer ticks on the UI thread, and the modal loop inside ShowDialog
            // keeps dispatching its ticks, so the answer runs while the dialog is open. The answer
            // may run on several ticks before the dialog closes. ToList copies the list first
            // because the answer can close a form.
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    answer(form);
            };
            timer.Start();
            // Disposing the returned timer stops it.
            return timer;
        }

        /// <summary>
        /// The notifications listed once the last has waited its turn, newest first, each as "icon index: text"
        /// </summary>
        public static string[] Notifications()
        {
            // The private timer of NotificationForm runs while a notification waits. Messages are
            // pumped until it stops or ten seconds pass.
            var timer = (System.Windows.Forms.Timer)typeof(NotificationForm).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(NotificationForm.Current);
            for (var end = DateTime.Now.AddSeconds(10); timer.Enabled && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            return Find<ListView>(NotificationForm.Current, "listView").Items.Cast<ListViewItem>()
                .Select(i => i.ImageIndex + ": " + i.Text).ToArray();
        }
    }
}
