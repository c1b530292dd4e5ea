/*
 * Tests deleting tree entries with Edit > Delete, saving with File > Save and the save prompt
 * shown by SaveAndRestart on closing. The constructor removes the configuration file, so any check
 * that the file exists proves this test wrote it. File.Delete does nothing if the file is already
 * absent. The top tree nodes used here are Nodes[1] for connections, Nodes[2] for lists and
 * Nodes[3] for the licence.
 */
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class DeleteAndSaveTests
    {
        private readonly AppFixture _app;
        private readonly string _configurationFile = Path.Combine(ConfToolGlobals.ConfigurationPath, ConfToolGlobals.ConfigurationFile);

        public DeleteAndSaveTests(AppFixture app)
        {
            _app = app;
            app.Clear();
            File.Delete(_configurationFile);
        }

        private void DeleteSelected(DialogResult answer, params string[] expectedMessages)
        {
            // Delete acts on the focused control, as EditTests shows for text boxes, so the tree
            // is made active first.
            _app.Form.ActiveControl = _app.Form.TreeView;
            using (Dialogs dialogs = new Dialogs(answer))
            {
                _app.Form.EditDelete_Click(null, null);
                // Passing no expected messages asserts that no prompt was shown at all.
                Assert.Equal(expectedMessages, dialogs.Messages);
            }
        }

        [Fact]
        public void DeleteAsksAndRemovesTheEntryFromTreeAndStorage()
        {
            AppFixture.Run(() =>
            {
                _app.Form.ConfigurationAddList_Click(null, null);
                // Answering No keeps the list in storage. The second call answers Yes and removes
                // it from storage and from the lists group.
                DeleteSelected(DialogResult.No, "Are you sure you want to delete 'Untitled list'?");
                Assert.NotNull(DataStorage.GetInstance().FindList("Untitled list"));

                DeleteSelected(DialogResult.Yes, "Are you sure you want to delete 'Untitled list'?");
                Assert.Null(DataStorage.GetInstance().FindList("Untitled list"));
                Assert.Empty(_app.Form.TreeView.Nodes[2].Nodes);
            });
        }

        [Fact]
        public void GroupAndLicenceNodesAreNotDeleted()
        {
            AppFixture.Run(() =>
            {
                // The licence node and then the connections group are selected. Neither may be
                // deleted, and neither may show a prompt, so the tree still has four top nodes and
                // the licence node remains.
                _app.Form.TreeView.SelectedNode = _app.Form.TreeView.Nodes[3].Nodes[0];
                DeleteSelected(DialogResult.Yes);
                _app.Form.TreeView.SelectedNode = _app.Form.TreeView.Nodes[1];
                DeleteSelected(DialogResult.Yes);
                Assert.Equal(4, _app.Form.TreeView.Nodes.Count);
                Assert.Single(_app.Form.TreeView.Nodes[3].Nodes);
            });
        }

        [Fact]
        public void SaveWritesTheFileAndClearsTheTitleMark()
        {
            AppFixture.Run(() =>
            {
                _app.Form.ConfigurationAddList_Click(null, null);
                // The title is refreshed so it shows the "*" that marks unsaved changes.
                _app.Form.UpdateTitlebar(false);
                Assert.StartsWith(ConfToolGlobals.AppTitle + "* - [", _app.Form.Text);

                _app.ClickMenu("File", "Save");

                Assert.Contains("<PositiveList name=\"Untitled list\">", File.ReadAllText(_configurationFile));
                _app.Form.UpdateTitlebar(false);
                Assert.StartsWith(ConfToolGlobals.AppTitle + " - [", _app.Form.Text);
                // A successful save leaves the server marked as needing a restart.
                // ClosingAfterSavingOffersToStartTheStoppedService sees that mark cleared after
                // the restart.
                Assert.True(_app.Form.ServerNeedsRestart);
            });
        }

        [Fact]
        public void ClosingWithUnsavedChangesCanBeCancelledOrDiscarded()
        {
            AppFixture.Run(() =>
            {
                _app.Form.ConfigurationAddList_Click(null, null);
                using (Dialogs dialogs = new Dialogs(DialogResult.Cancel))
                {
                    // Cancel returns false, which means closing is stopped. No returns true after
                    // a single prompt and writes no file.
                    Assert.False(_app.Form.SaveAndRestart());
                    Assert.Equal(new[] { "Do you want to save your changes?" }, dialogs.Messages);
                }
                using (Dialogs dialogs = new Dialogs(DialogResult.No))
                {
                    Assert.True(_app.Form.SaveAndRestart());
                    Assert.Single(dialogs.Messages);
                }
                Assert.False(File.Exists(_configurationFile));
            });
        }

        [Fact]
        public void ClosingAfterSavingOffersToStartTheStoppedService()
        {
            AppFixture.InstallService(ServiceControllerStatus.Stopped);
            AppFixture.Run(() =>
            {
                _app.Form.ConfigurationAddList_Click(null, null);
                // Yes answers both the save prompt and the second message, which offers to restart
                // the stopped service. The service is then Running and the restart mark is
                // cleared.
                using (Dialogs dialogs = new Dialogs(DialogResult.Yes))
                {
                    Assert.True(_app.Form.SaveAndRestart());
                    Assert.Equal(2, dialogs.Messages.Count);
                    Assert.Contains("restart the service", dialogs.Messages[1]);
                }
                Assert.True(File.Exists(_configurationFile));
                Assert.False(_app.Form.ServerNeedsRestart);
            });
            Assert.Equal("Running", AppFixture.ServiceState());
        }
    }
}
