/*
 * Checks that the Edit menu's Cut, Undo, Paste, Delete, Select All and Copy act on the focused
 * text box, here a list's description, and on the system clipboard.
 */
using System.Windows.Forms;
using AnalyticsConfiguration.UserControls;
using GenericAdmin.AppControls;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class EditTests
    {
        private readonly AppFixture _app;

        public EditTests(AppFixture app)
        {
            _app = app;
            app.Clear();
        }

        [Fact]
        public void EditCommandsActOnTheFocusedTextBox()
        {
            AppFixture.Run(() =>
            {
                _app.Form.ConfigurationAddList_Click(null, null);
                TextBox box = ((Lists)((ConfTreeNode)_app.Form.TreeView.SelectedNode).Contents)._listDescription;
                _app.Form.ActiveControl = box;
                box.Text = "abcdef";

                // Selecting 2 characters from index 2 of "abcdef" gives "cd". Cut leaves "abef"
                // and puts "cd" on the clipboard.
                box.Select(2, 2);
                _app.ClickMenu("Edit", "Cut");
                Assert.Equal("abef", box.Text);
                Assert.Equal("cd", Clipboard.GetText());
                _app.ClickMenu("Edit", "Undo");
                Assert.Equal("abcdef", box.Text);
                // After Undo the text is set back to the cut result by hand, so Paste starts from
                // "abef" with "cd" still on the clipboard.
                box.Text = "abef";

                // A zero-length selection at 4 puts the caret at the end, so Paste appends: "abef"
                // plus "cd" gives "abefcd".
                box.Select(4, 0);
                _app.ClickMenu("Edit", "Paste");
                Assert.Equal("abefcd", box.Text);

                box.Select(0, 1);
                _app.ClickMenu("Edit", "Delete");
                Assert.Equal("befcd", box.Text);

                _app.ClickMenu("Edit", "Select All");
                Assert.Equal(5, box.SelectionLength);
                _app.ClickMenu("Edit", "Copy");
                Assert.Equal("befcd", Clipboard.GetText());
            });
        }
    }
}
