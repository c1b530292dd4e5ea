/*
 * Tests the list panel: numbering of new lists, name checks, adding addresses by hand or from a
 * file, deleting selected addresses, and what is saved when two lists briefly share a name.
 * Addresses reads the stored ListInfo, not the list box, so each check is against DataStorage.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AnalyticsConfiguration.UserControls;
using GenericAdmin.AppControls;
using Xunit;

namespace GenericAdmin.Tests
{
    [Collection("App")]
    public class ListTests
    {
        private readonly AppFixture _app;

        public ListTests(AppFixture app)
        {
            _app = app;
            app.Clear();
        }

        private Lists AddList()
        {
            _app.Form.ConfigurationAddList_Click(null, null);
            return (Lists)((ConfTreeNode)_app.Form.TreeView.SelectedNode).Contents;
        }

        private static string[] Addresses(Lists panel)
        {
            // Returns the ObjectName of each stored IpInfo, in stored order.
            return panel.ListInfo.Ips.Cast<DataStorage.IpInfo>().Select(ip => ip.ObjectName).ToArray();
        }

        private static void Insert(Lists panel, string address)
        {
            // Fills the text box and clicks Insert, the same path a user takes, so validation and
            // duplicate checks run.
            AppFixture.Find<TextBox>(panel, "_addItemText").Text = address;
            AppFixture.Find<Button>(panel, "_insertItem").PerformClick();
        }

        [Fact]
        public void NewListsAreNumberedAndRenamingFollowsInTheTree()
        {
            AppFixture.Run(() =>
            {
                Lists first = AddList();
                Lists second = AddList();
                // The second new list gets the "_1" suffix, since "Untitled list" is taken.
                Assert.Equal(new[] { "Untitled list", "Untitled list_1" }, _app.Form.TreeView.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));

                second._listName.Text = "Shops";
                Assert.Equal("Shops", _app.Form.TreeView.Nodes[2].Nodes[1].Text);
                Assert.NotNull(DataStorage.GetInstance().FindList("Shops"));
                // Renaming the second list must not make the first one invalid.
                Assert.True(first.ValidateInput());
            });
        }

        [Fact]
        public void EmptyAndDuplicateNamesAreRefused()
        {
            AppFixture.Run(() =>
            {
                AddList();
                Lists second = AddList();
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    // A name of only spaces counts as empty. A name already used by another list
                    // is refused. The two messages arrive in that order.
                    second._listName.Text = "  ";
                    Assert.False(second.ValidateInput());
                    second._listName.Text = "Untitled list";
                    Assert.False(second.ValidateInput());
                    Assert.Equal(new[] { "The list name cannot be empty.", "A list named 'Untitled list' already exists." }, dialogs.Messages);
                }
            });
        }

        private void Save()
        {
            // The title is refreshed before saving, as SaveWritesTheFileAndClearsTheTitleMark
            // does.
            _app.Form.UpdateTitlebar(false);
            _app.ClickMenu("File", "Save");
        }

        [Fact]
        public void SavingAListUnderAnotherListsNameLeavesThatListsAddresses()
        {
            AppFixture.Run(() =>
            {
                Lists trusted = AddList();
                trusted._listName.Text = "Trusted";
                Insert(trusted, "10.0.0.5");
                Lists second = AddList();
                // Both lists are named "Trusted" during the first save. The first list must keep
                // only its own address.
                second._listName.Text = "Trusted";
                Insert(second, "172.16.0.9");
                Save();
                Assert.Equal(new[] { "10.0.0.5" }, Addresses(trusted));

                second._listName.Text = "Staff";
                Save();

                // After the rename, the saved file must hold each address under its own list's
                // name.
                XmlDocument saved = new XmlDocument();
                saved.Load(Path.Combine(ConfToolGlobals.ConfigurationPath, ConfToolGlobals.ConfigurationFile));
                Assert.Equal("10.0.0.5", saved.SelectSingleNode("//PositiveList[@name='Trusted']/ip/object_name").InnerText);
                Assert.Equal("172.16.0.9", saved.SelectSingleNode("//PositiveList[@name='Staff']/ip/object_name").InnerText);
            });
        }

        [Fact]
        public void InsertAddsValidAddressesOnce()
        {
            AppFixture.Run(() =>
            {
                Lists panel = AddList();
                Insert(panel, "10.0.0.1");
                Insert(panel, "shop.example.com");
                // Repeating an address adds nothing, and this call runs outside the Dialogs scope.
                Insert(panel, "10.0.0.1");
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    Insert(panel, "not an address!");
                    // Text that is not an address and the IPv6 "::1" are both refused, one message
                    // each. A host name such as shop.example.com is accepted.
                    Insert(panel, "::1");
                    Assert.Equal(2, dialogs.Messages.Count);
                }
                Assert.Equal(new[] { "10.0.0.1", "shop.example.com" }, Addresses(panel));
                // Any accepted insert marks the storage as updated.
                Assert.True(DataStorage.GetInstance().Updated);
            });
        }

        [Fact]
        public void ImportSkipsInvalidLinesAndRepeats()
        {
            AppFixture.Run(() =>
            {
                Lists panel = AddList();
                Insert(panel, "10.0.0.1");
                string file = Path.Combine(AppFixture.Folder, "addresses.txt");
                File.WriteAllLines(file, new[] { "10.0.0.2", "", "bad address", "10.0.0.1", "10.0.0.2", "till.example.com" });

                // AddToListItem is private, so it is called by reflection with the file's path.
                typeof(Lists).GetMethod("AddToListItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { file });

                Assert.Equal(new[] { "10.0.0.1", "10.0.0.2", "till.example.com" }, Addresses(panel));
                Assert.Equal(3, AppFixture.Find<ListBox>(panel, "_listItems").Items.Count);
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectedAddresses()
        {
            AppFixture.Run(() =>
            {
                Lists panel = AddList();
                Insert(panel, "10.0.0.1");
                Insert(panel, "10.0.0.2");
                Insert(panel, "10.0.0.3");
                ListBox items = AppFixture.Find<ListBox>(panel, "_listItems");
                // Indexes 0 and 2 are selected together, so one Delete must remove both and leave
                // the middle address in storage and in the list box.
                items.SetSelected(0, true);
                items.SetSelected(2, true);

                AppFixture.Find<Button>(panel, "_deleteButton").PerformClick();

                Assert.Equal(new[] { "10.0.0.2" }, Addresses(panel));
                Assert.Equal(new object[] { "10.0.0.2" }, items.Items.Cast<object>());
            });
        }
    }
}
