/*
 * Tests adding a video server against the server that VideoServerFixture provides. Each test adds
 * a server by URL and password through AppFixture inside AppFixture.Run, then checks the node
 * text, the camera list on its VideoServerPanel and the transaction sources stored in DataStorage.
 * Together the tests cover a good login, a wrong password, and a settings change that drops the
 * connection until a refresh.
 */
using System.Linq;
using GenericAdmin.AppControls;
using GenericAdmin.UserControls;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class VideoServerTests
    {
        private readonly AppFixture _app;
        /// <summary>
        /// Provides the URL of the video server the tests connect to.
        /// </summary>
        private readonly VideoServerFixture _videoServer;

        public VideoServerTests(AppFixture app, VideoServerFixture videoServer)
        {
            _app = app;
            _videoServer = videoServer;
            // The app fixture is cleared before each test so that servers added by one test do not
            // appear in the next.
            app.Clear();
        }

        [Fact]
        public void AddedServerConnectsAndShowsItsCamerasAndTransactionSources()
        {
            AppFixture.Run(() =>
            {
                ServerTreeNode node = _app.AddServer(_videoServer.Url, "admin");
                VideoServerPanel panel = (VideoServerPanel)node.Contents;

                Assert.Equal(_videoServer.Url, node.Text);
                // The cameras must be listed in the order the server returns them.
                Assert.Equal(new[] { "Entrance", "Checkout 1", "Checkout 2" }, panel._cameras.Items.Cast<DataStorage.CameraInfo>().Select(c => c.Name));
                DataStorage.ServerInfo server = DataStorage.GetInstance().FindServer(_videoServer.Url);
                // Each transaction source is checked as "name:port"; here the two checkouts use
                // ports 9100 and 9101.
                Assert.Equal(new[] { "Checkout 1 analytics:9100", "Checkout 2 analytics:9101" }, server.TransactSources.Select(s => s.Name + ":" + s.Port));
            });
        }

        [Fact]
        public void WrongPasswordLeavesTheServerNotConnected()
        {
            AppFixture.Run(() =>
            {
                // The second argument is the password; "wrong" makes the login fail.
                ServerTreeNode node = _app.AddServer(_videoServer.Url, "wrong");

                // A failed login still adds the server, with " - [not connected]" added to its
                // node text.
                Assert.Equal(_videoServer.Url + " - [not connected]", node.Text);
                Assert.Empty(((VideoServerPanel)node.Contents)._cameras.Items);
                Assert.Empty(DataStorage.GetInstance().FindServer(_videoServer.Url).TransactSources);
            });
        }

        [Fact]
        public void ChangingTheAddressDropsTheConnectionUntilRefresh()
        {
            AppFixture.Run(() =>
            {
                ServerTreeNode node = _app.AddServer(_videoServer.Url, "admin");
                VideoServerPanel panel = (VideoServerPanel)node.Contents;

                // Selecting another authentication type disconnects the server at once and clears
                // its cameras.
                panel._authentication.SelectedIndex = 2;
                Assert.Equal(_videoServer.Url + " - [not connected]", node.Text);
                Assert.Empty(panel._cameras.Items);

                // Index 1 is read back as AuthenticationType.Windows; the server connects again
                // only after the refresh below.
                panel._authentication.SelectedIndex = 1;
                // The refresh handler is called directly with null sender and arguments.
                _app.Form.ConfigurationRefresh_Click(null, null);
                Assert.Equal(AuthenticationType.Windows, DataStorage.GetInstance().FindServer(_videoServer.Url).Authentication);
                Assert.Equal(_videoServer.Url, node.Text);
            });
        }
    }
}
