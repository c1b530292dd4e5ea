/*
 * Tests the licence panel, the node at Nodes[3].Nodes[0]: the MAC address it shows and copies, the
 * refusal of licence codes, and the trial text worked out from the installation date in the
 * registry.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.UserControls;
using Microsoft.Win32;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class LicenceTests
    {
        private readonly AppFixture _app;

        public LicenceTests(AppFixture app)
        {
            _app = app;
            app.Clear();
        }

        private LicenseCheck Panel
        {
            get { return (LicenseCheck)((ConfTreeNode)_app.Form.TreeView.Nodes[3].Nodes[0]).Contents; }
        }

        [Fact]
        public void MacAddressOfTheFirstAdapterWithAnAddressIsShownAndCopied()
        {
            // The expected adapter is the first one that is not loopback, is up and has a unicast
            // address. If none exists, First throws and the test fails before the form is touched.
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().First(a => a.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && a.OperationalStatus == OperationalStatus.Up && a.GetIPProperties().UnicastAddresses.Count > 0);
            // The bytes are written as two-digit upper-case hex and joined with hyphens, as in
            // 00-1A-2B-3C-4D-5E.
            string mac = string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            AppFixture.Run(() =>
            {
                Assert.Equal(mac, AppFixture.Find<TextBox>(Panel, "_txMAC").Text);
                Panel._btnCopyMAC.PerformClick();
                Assert.Equal(mac, Clipboard.GetText());
            });
        }

        [Fact]
        public void EveryLicenceCodeIsRefusedSoTheToolStaysATrial()
        {
            AppFixture.Run(() =>
            {
                AppFixture.Find<TextBox>(Panel, "_txSLC").Text = "ABCD-EFGH-1234";
                // Raising Application.Idle runs idle handlers before the checks, so the enabled
                // states are up to date.
                Application.RaiseIdle(EventArgs.Empty);

                Assert.False(Panel._btnSetSLC.Enabled);
                Assert.False(AppFixture.Find<TextBox>(Panel, "_txCLK").Enabled);
                // The code is refused, so the tool keeps its trial values: one allowed connection
                // and installation type 0.
                Assert.Equal(1, DataStorage.GetInstance().AllowedConnections);
                Assert.Equal(0, InstallationType.InstType);
            });
        }

        [Fact]
        public void TrialTextCountsDaysFromTheInstallationDate()
        {
            AppFixture.Run(() =>
            {
                // With no maintenance date in the registry, the trial counts as expired and the
                // status is shown in red.
                Assert.Equal(" - [Trial version expired]", InstallationType.GetTitleText());
                Assert.Equal(Color.Red, Panel.LicenseStatusColor);

                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ConfToolGlobals.RegistryKeyPlugin))
                {
                    // A date 10 days back, in sortable "s" format, gives 20 days left, so the
                    // trial shown here is 30 days long.
                    key.SetValue(ConfToolGlobals.ProductMaintenanceKey, DateTime.Now.AddDays(-10).ToString("s"));
                    try
                    {
                        InstallationType.RefreshInstallationType();
                        Assert.Equal(" - [Trial version, 20 days left]", InstallationType.GetTitleText());
                        Panel.RefreshData();
                        Assert.Equal("Trial version, 20 days left", Panel.LicenseStatus);
                    }
                    finally
                    {
                        // The value is removed and both the type and the panel are refreshed, so
                        // later tests see the expired trial again even if an assertion failed.
                        // Writing under LocalMachine needs administrator rights.
                        key.DeleteValue(ConfToolGlobals.ProductMaintenanceKey);
                        InstallationType.RefreshInstallationType();
                        Panel.RefreshData();
                    }
                }
            });
        }
    }
}
