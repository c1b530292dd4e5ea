using System.Linq;
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.UserControls;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class ConnectionTests
    {
        private readonly AppFixture _app;
        private readonly VideoServerFixture _videoServer;

        public ConnectionTests(AppFixture app, VideoServerFixture videoServer)
        {
            _app = app;
            _videoServer = videoServer;
            app.Clear();
        }

        private GenericConnection AddConnection()
        {
            _app.Form.ConfigurationAddConnection_Click(null, null);
            return (GenericConnection)((ConfTreeNode)_app.Form.TreeView.SelectedNode).Contents;
        }

        [Fact]
        public void ConnectionPicksServerCameraAndTransactionSource()
        {
            AppFixture.Run(() =>
            {
                _app.AddServer(_videoServer.Url, "admin");
                int updates = 0;
                // IntradaUpdatedEvent is static, so the counter is removed in finally. Without
                // that it would stay subscribed and count in later tests.
                GenericConnection.IntradaUpdatedHandler counter = () => updates++;
                GenericConnection.IntradaUpdatedEvent += counter;
                try
                {
                    GenericConnection panel = AddConnection();
                    panel._name.Text = "Till 1";
                    panel._port.Value = 9191;
                    panel._protocol.SelectedItem = "UDP";
                    panel._server.SelectedIndex = 0;
                    panel._camera.SelectedIndex = 1;
                    panel._transactSource.SelectedIndex = 0;

                    DataStorage.ConnectionInfo connection = panel.ConnectionInfo;
                    Assert.Equal("Till 1", _app.Form.TreeView.SelectedNode.Text);
                    Assert.Equal(9191, connection.Port);
                    Assert.Equal("UDP", connection.Protocol);
                    Assert.Equal(_videoServer.Url, connection.ServerInfo.Host);
                    Assert.Equal("Checkout 1", connection.CameraInfo.Name);
                    Assert.Equal("9100", connection.TransactSource.Port);
                    // The count includes every raise after subscribing, AddConnection among them,
                    // not only the field edits.
                    Assert.Equal(6, updates);
                }
                finally
                {
                    GenericConnection.IntradaUpdatedEvent -= counter;
                }
            });
        }

        [Fact]
        public void AddingPastTheAllowedConnectionsIsRefused()
        {
            AppFixture.Run(() =>
            {
                // This first connection uses the only allowed slot, so the second add below must
                // be refused with one message and change nothing.
                AddConnection();
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    _app.Form.ConfigurationAddConnection_Click(null, null);
                    Assert.Equal(new[] { "The license does not allow more connections." }, dialogs.Messages);
                }
                Assert.Single(DataStorage.GetInstance().Connections);
                // Nodes[1] is the connections group, where the refused connection must not appear.
                Assert.Single(_app.Form.TreeView.Nodes[1].Nodes);
            });
        }

        [Fact]
        public void InactiveConnectionIsNotReactivatedPastTheAllowedConnections()
        {
            AppFixture.Run(() =>
            {
                GenericConnection first = AddConnection();
                // Deactivating the first connection frees the slot, so the second AddConnection
                // below is allowed.
                first._active.Checked = false;
                TreeNode firstNode = _app.Form.TreeView.SelectedNode;
                Assert.Equal(6, firstNode.ImageIndex);
                AddConnection();

                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    // Turning the first one back on would make two active connections. It is
                    // refused with a single message, the check box goes back to unchecked, and
                    // storage keeps one active connection.
                    first._active.Checked = true;
                    Assert.Single(dialogs.Messages);
                }
                Assert.False(first._active.Checked);
                Assert.False(first.ConnectionInfo.Active);
                Assert.Equal(1, DataStorage.GetInstance().GetActiveConnectionCount());
            });
        }
    }
}
