/*
 * Checks that the Tools, toolbar and Help commands launch the right external programs with the
 * right arguments. Script puts an executable shell script where a program is looked up; when run,
 * the script writes its working directory and arguments, joined by "|", into started.txt. Started
 * waits for that file, and each test compares the recorded line with what it expects. The file is
 * deleted before each test, and again partway through a test, so old output is never read.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GenericAdmin.Tests
{
    /// <summary>
    /// The programs the tool starts are replaced by scripts that write down how they were started.
    /// </summary>
    [Collection("App")]
    public class ToolsTests
    {
        private readonly AppFixture _app;
        /// <summary>
        /// This is a single shared path that every fake program writes to; a later launch
        /// overwrites it.
        /// </summary>
        private readonly string _started = Path.Combine(AppFixture.Folder, "started.txt");

        public ToolsTests(AppFixture app)
        {
            _app = app;
            app.Clear();
            File.Delete(_started);
        }

        private string Script(string folder, string name)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // The record line is "$PWD|$*", which is the working directory, then "|", then all the
            // arguments.
            File.WriteAllText(path, "#!/bin/sh\necho \"$PWD|$*\" > '" + _started + "'\n");
            // The script has to be executable to be started as a program, so chmod is run and
            // awaited before the path is returned.
            System.Diagnostics.Process.Start("chmod", "+x '" + path + "'").WaitForExit();
            return path;
        }

        private string Started()
        {
            // Polls for up to 50 × 100 ms = 5 s. If the file never appears, ReadAllText throws
            // FileNotFoundException.
            for (int i = 0; i < 50 && !File.Exists(_started); i++)
                Thread.Sleep(100);
            // The extra wait gives the script time to finish writing once the file exists.
            Thread.Sleep(100);
            return File.ReadAllText(_started).Trim();
        }

        private static string Log(string folder, string name, int daysOld)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, name);
            // Backdating the write time sets the order "newest" picks from: here 2 days old, 1 day
            // old, and today.
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-daysOld));
            return path;
        }

        [Fact]
        public void LogViewersOpenTheNewestLogInNotepad()
        {
            string bin = Path.Combine(AppFixture.Folder, "bin");
            Script(bin, "notepad.exe");
            // The bin folder goes first on PATH, so this fake notepad.exe is found before any
            // other.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            string logs = Path.Combine(ConfToolGlobals.ConfigurationPath, "Logs");
            Log(logs, "Generic_old.log", 2);
            string newest = Log(logs, "Generic_new.log", 1);
            // Other.log is the newest file of all, yet Generic_new.log is expected, so the driver
            // log is not just the newest file in the folder.
            Log(logs, "Other.log", 0);

            AppFixture.Run(() => _app.ClickMenu("Tools", "View Log File", "Driver Log"));
            // Notepad is expected to start in the Logs folder with the full log path as its
            // argument.
            Assert.Equal(logs + "|" + newest, Started());

            File.Delete(_started);
            Directory.CreateDirectory(Path.Combine(ConfToolGlobals.ServerConfigurationPath, "Logs"));
            string serverLog = Log(Path.Combine(AppFixture.Folder, "Server", "Logs"), "AnalyticsServer1.log", 0);
            AppFixture.Run(() => _app.ClickMenu("Tools", "View Log File", "Server Log"));
            // Only the argument part after "|" is compared, after GetFullPath, against the path
            // that Log returned.
            Assert.Equal(serverLog, Path.GetFullPath(Started().Split('|')[1]));
        }

        [Fact]
        public void EventMapButtonStartsTheEventMappingTool()
        {
            // The fake tool is placed in the test's base directory, which is where the toolbar
            // button is expected to start it from.
            string tool = Script(AppDomain.CurrentDomain.BaseDirectory, "EventMappingTool.exe");
            try
            {
                AppFixture.Run(() => ((ToolStrip)AppFixture.Find<ToolStrip>(_app.Form, "_toolStrip")).Items["eventMapToolStripButton"].PerformClick());
                // Only the end of the arguments is checked: the last one must name
                // GenericPlugin.dll.
                Assert.EndsWith("|GenericPlugin.dll", Started());
            }
            finally
            {
                // The script is deleted even if the assertion fails, so it cannot affect later
                // tests.
                File.Delete(tool);
            }
        }

        [Fact]
        public void HelpOpensTheHelpFileAndAboutShowsTheVersion()
        {
            // The help viewer is set through MONO_HELP_VIEWER to a fake script, and the recorded
            // command line must contain the help file name.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Script(Path.Combine(AppFixture.Folder, "bin"), "helpviewer"));
            AppFixture.Run(() => _app.ClickMenu("Help", "Contents"));
            Assert.Contains(ConfToolGlobals.HelpFile, Started());

            string version = null;
            AppFixture.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    // The callback reads the version label from the About form and closes it; it
                    // returns true to mark the form as handled.
                    dialogs.OnForm = form =>
                    {
                        version = AppFixture.Find<Label>(form, "_version").Text;
                        form.Close();
                        return true;
                    };
                    _app.ClickMenu("Help", "About...");
                }
            });
            Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, version);
        }
    }
}
