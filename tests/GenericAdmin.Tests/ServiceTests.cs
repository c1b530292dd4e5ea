/*
 * Checks that the Start, Stop and Restart Server menu items drive the installed service and that
 * the status bar and menu enabling follow its state, including the not-installed and needs-restart
 * cases. Each test reads the form's controls inside AppFixture.Run and copies values into locals
 * before asserting. Status text is read only after a fixed wait, so every check that follows a
 * menu click depends on that delay.
 */
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using VideoOS.Analytics.Config;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class ServiceTests
    {
        private readonly AppFixture _app;

        public ServiceTests(AppFixture app)
        {
            // xUnit builds a new instance for each test, so the shared fixture is cleared before
            // every test in this class.
            _app = app;
            app.Clear();
        }

        /// <summary>
        /// The status bar's service text once the status thread has polled the service.
        /// </summary>
        private string ServiceStatusText()
        {
            // The wait must outlast one polling interval; if it is too short, the previous state's
            // text is read.
            Thread.Sleep(1200);
            string text = null;
            // Item 1 of the status strip holds the service text.
            AppFixture.Run(() => text = AppFixture.Find<StatusStrip>(_app.Form).Items[1].Text);
            return text;
        }

        private bool MenuEnabled(string text)
        {
            bool enabled = false;
            AppFixture.Run(() =>
            {
                // Item 3 of the main menu is the Tools menu searched here; a name that matches no
                // item leaves the result false.
                foreach (ToolStripItem item in ((ToolStripMenuItem)AppFixture.Find<MenuStrip>(_app.Form).Items[3]).DropDownItems)
                {
                    // Ampersands are mnemonic markers in menu text, so "&Start Server" matches
                    // "Start Server".
                    if (item.Text.Replace("&", "") == text)
                        enabled = item.Enabled;
                }
            });
            return enabled;
        }

        [Fact]
        public void StartStopAndRestartChangeTheServiceAndTheStatusBar()
        {
            AppFixture.InstallService(ServiceControllerStatus.Stopped);
            Assert.Equal("Server: Stopped", ServiceStatusText());
            Assert.True(MenuEnabled("Start Server"));
            Assert.False(MenuEnabled("Stop Server"));

            // After each click, the service state is asserted first and the status bar second,
            // since the bar only updates on the next poll.
            AppFixture.Run(() => _app.ClickMenu("Tools", "Start Server"));
            Assert.Equal("Running", AppFixture.ServiceState());
            Assert.Equal("Server: Running", ServiceStatusText());
            Assert.False(MenuEnabled("Start Server"));
            Assert.True(MenuEnabled("Restart Server"));

            AppFixture.Run(() => _app.ClickMenu("Tools", "Restart Server"));
            Assert.Equal("Running", AppFixture.ServiceState());
            Assert.Equal("Server: Running", ServiceStatusText());

            AppFixture.Run(() => _app.ClickMenu("Tools", "Stop Server"));
            Assert.Equal("Stopped", AppFixture.ServiceState());
            Assert.Equal("Server: Stopped", ServiceStatusText());
        }

        [Fact]
        public void SavedChangesShowThatTheRunningServiceNeedsARestart()
        {
            AppFixture.InstallService(ServiceControllerStatus.Running);
            // Saving while the service runs is what makes the status bar report that a restart is
            // needed.
            AppFixture.Run(() => _app.Form.SaveConfigurationFile());
            Assert.Equal("Server: needs restart", ServiceStatusText());
        }

        [Fact]
        public void MissingServiceShowsNotInstalledAndCannotBeStarted()
        {
            // Nothing in this test installs a service, so every service menu item is expected to
            // be disabled.
            Assert.Equal("Server: not installed", ServiceStatusText());
            Assert.False(MenuEnabled("Start Server"));
            Assert.False(MenuEnabled("Stop Server"));
            Assert.False(MenuEnabled("Restart Server"));

            AppFixture.Run(() =>
            {
                // Any message box is answered with OK and its text is collected in
                // dialogs.Messages.
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    Assert.Equal(ServiceStatus.Error, ServiceControl.StartService(ConfToolGlobals.ServiceName));
                    // The expected text is the failure line followed by a blank line and the
                    // service-control error text.
                    Assert.Equal("Failed to start the service " + ConfToolGlobals.ServiceName + "\n\nService " + ConfToolGlobals.ServiceName + " was not found on the local computer.", dialogs.Messages[0]);
                }
            });
        }
    }
}
