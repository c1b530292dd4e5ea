/*
 * Tests how the main window starts up and how the configuration file is read. One test builds a
 * server, a list and a connection in the DataStorage singleton, saves them, removes them from the
 * store and reads the file back, checking both the restored objects and the tree nodes. Another
 * test feeds the reader a file that is not XML and expects the parser's message to appear in a
 * dialog.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.UserControls;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
            app.Clear();
        }

        [Fact]
        public void MainWindowShowsTheFourGroupsWithTheLicencePanel()
        {
            AppFixture.Run(() =>
            {
                // The four top-level nodes come in a fixed order: servers, connections, lists,
                // licence; later tests index them by position.
                TreeNodeCollection groups = _app.Form.TreeView.Nodes;
                Assert.IsType<ServerGroupTreeNode>(groups[0]);
                Assert.IsType<ConnectionGroupTreeNode>(groups[1]);
                Assert.IsType<ListGroupTreeNode>(groups[2]);
                Assert.IsType<LicenseGroupTreeNode>(groups[3]);
                Assert.IsType<LicenseCheck>(((ConfTreeNode)groups[3].Nodes[0]).Contents);
            });
        }

        [Fact]
        public void SavedConfigurationIsReadBackIntoTheTree()
        {
            AppFixture.Run(() =>
            {
                DataStorage store = DataStorage.GetInstance();
                // The password is given in plain text here so that the saved file can be checked
                // for it and the value read back can be compared with it.
                DataStorage.ServerInfo server = store.AddServer("http://saved-server:81/", "admin", "secret", AuthenticationType.Windows);
                DataStorage.ListInfo list = store.AddList("Saved list", "Shops", "1", new ArrayList { new DataStorage.IpInfo("10.0.0.1", "", "", "") });
                DataStorage.EventInfo usesList = new DataStorage.EventInfo();
                usesList.Listname = "Saved list";
                // The connection refers to the list by name through an EventInfo and holds the
                // server object directly; the false argument is later read back as Active.
                store.AddConnection("Saved connection", 9191, "UDP", false, new ArrayList { usesList },
                    new DataStorage.CameraInfo("Door", "cam-1", ""), server, new DataStorage.TransactSourceInfo("Till", "src-1", "9100"));
                store.SaveXMLFile();
                // The plain password must not appear in the saved file, yet it is read back as
                // "secret", so it is stored in some other form.
                Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(ConfToolGlobals.ConfigurationPath, ConfToolGlobals.ConfigurationFile)));

                // The connection is removed first because it refers to the server and the list.
                // Removing all three means ReadXMLFile must rebuild them from the file.
                store.RemoveConnection("Saved connection");
                store.RemoveServer("http://saved-server:81/");
                store.RemoveList("Saved list");
                _app.Form.ReadXMLFile();

                DataStorage.ServerInfo readServer = store.FindServer("http://saved-server:81/");
                Assert.Equal("admin", readServer.User);
                Assert.Equal("secret", readServer.Password);
                Assert.Equal(AuthenticationType.Windows, readServer.Authentication);
                DataStorage.ConnectionInfo readConnection = store.FindConnection("Saved connection");
                Assert.False(readConnection.Active);
                Assert.Equal(9191, readConnection.Port);
                Assert.Equal("UDP", readConnection.Protocol);
                // The restored connection must point to the same ServerInfo instance that the
                // store holds, not to a separate copy.
                Assert.Same(readServer, readConnection.ServerInfo);
                Assert.Equal(new DataStorage.CameraInfo("Door", "cam-1", ""), readConnection.CameraInfo);
                Assert.Equal(new DataStorage.TransactSourceInfo("Till", "src-1", "9100"), readConnection.TransactSource);
                Assert.Equal("Saved list", ((DataStorage.EventInfo)readConnection.IpLists[0]).Listname);
                DataStorage.ListInfo readList = store.FindList("Saved list");
                Assert.Equal("Shops", readList.Description);
                Assert.Equal("10.0.0.1", ((DataStorage.IpInfo)readList.Ips[0]).ObjectName);

                // Server node text only has to start with the URL, because a connection status can
                // be appended to it.
                Assert.Contains(_app.Form.TreeView.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("http://saved-server:81/"));
                Assert.Contains(_app.Form.TreeView.Nodes[1].Nodes.Cast<TreeNode>(), n => n.Text == "Saved connection" && n.ImageIndex == 6);
                Assert.Contains(_app.Form.TreeView.Nodes[2].Nodes.Cast<TreeNode>(), n => n.Text == "Saved list");
            });
        }

        [Fact]
        public void AConfigurationFileThatIsNotXmlShowsItsErrorInsteadOfEndingTheStart()
        {
            // This is the same path that SaveXMLFile wrote to in the previous test.
            string file = Path.Combine(ConfToolGlobals.ConfigurationPath, ConfToolGlobals.ConfigurationFile);
            AppFixture.Run(() =>
            {
                Directory.CreateDirectory(ConfToolGlobals.ConfigurationPath);
                File.WriteAllText(file, "not xml");
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    _app.Form.ReadXMLFile();
                    // The parse error is shown as the only dialog message, and ReadXMLFile returns
                    // normally instead of throwing.
                    Assert.Equal(new[] { "Data at the root level is invalid. Line 1, position 1." }, dialogs.Messages);
                }
                // The invalid file is removed so that later tests using the shared fixture do not
                // read it.
                File.Delete(file);
            });
        }
    }
}
