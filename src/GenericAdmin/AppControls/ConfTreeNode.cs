/*
 * Builds the nodes of the configuration tree. Each node owns a ConfPanel that edits one stored
 * item, and the node's label and icon are refreshed whenever that panel raises UpdateDataEvent.
 * Group nodes hold a plain ConfPanel and create their typed children through AddNode. Each child's
 * panel is built and loaded with its DataStorage record in the child's constructor. Deleting an
 * entry node first removes its record from the DataStorage singleton by host or name, and only
 * then takes the node out of the tree.
 */
using System.Windows.Forms;
using AnalyticsConfiguration.UserControls;
using GenericAdmin.Configuration.UserControls;
using GenericAdmin.UserControls;

namespace GenericAdmin.AppControls
{
    /// <summary>
    /// A tree node with the panel that shows its setup. The node's text follows the panel's update
    /// event.
    /// </summary>
    public class ConfTreeNode : TreeNode
    {
        /// <summary>
        /// Set once in the constructor and only read afterwards, through Contents.
        /// </summary>
        private ConfPanel _contents;

        public ConfTreeNode(string text, int imageIndex, int selectedImageIndex, ConfPanel contents)
            : base(text, imageIndex, selectedImageIndex)
        {
            _contents = contents;
            // This subscription is what makes a subclass's UpdateNode run after every edit in the
            // panel. A subclass that does not override UpdateNode keeps its label unchanged.
            _contents.UpdateDataEvent += Contents_UpdateDataEvent;
        }

        public ConfPanel Contents
        {
            get { return _contents; }
        }

        /// <summary>
        /// Group nodes and the licence node stay; entries can be deleted.
        /// </summary>
        public virtual bool IsDeleteable
        {
            get { return false; }
        }

        /// <summary>
        /// The base answer is always true, so any node may be removed unless a subclass overrides
        /// this.
        /// </summary>
        public virtual bool SafeToDelete()
        {
            return true;
        }

        /// <summary>
        /// Removes the entry from the DataStorage and the node from the tree.
        /// </summary>
        public virtual void Delete()
        {
            // The base only detaches the node from its parent. Entry subclasses remove their
            // stored record before calling this.
            Remove();
        }

        /// <summary>
        /// Adds an entry under this group node and returns it.
        /// </summary>
        protected T AddNode<T>(T node) where T : TreeNode
        {
            // Returns the same typed node it was given, so the group methods can hand back a
            // ServerTreeNode or ListTreeNode without a cast.
            Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Called when the panel's data changed.
        /// </summary>
        protected virtual void UpdateNode()
        {
        }

        private void Contents_UpdateDataEvent(object sender, UpdateEvent e)
        {
            UpdateNode();
        }
    }

    public class ServerTreeNode : ConfTreeNode
    {
        private DataStorage.ServerInfo _serverInfo;

        /// <summary>
        /// The label starts as serverInfo.ToString(). UpdateNode reads it again after each edit, so
        /// whatever ToString shows stays current in the tree.
        /// </summary>
        public ServerTreeNode(DataStorage.ServerInfo serverInfo)
            : base(serverInfo.ToString(), 2, 2, new VideoServerPanel())
        {
            _serverInfo = serverInfo;
            // Hands the panel the ServerInfo that this node also keeps in _serverInfo.
            Contents.SetConfigurationData(serverInfo);
        }

        public override bool IsDeleteable
        {
            get { return true; }
        }

        public override void Delete()
        {
            // The record is looked up by its host as it stands at the moment of deletion.
            DataStorage.GetInstance().RemoveServer(_serverInfo.Host);
            base.Delete();
        }

        protected override void UpdateNode()
        {
            Text = _serverInfo.ToString();
        }
    }

    public class ConnectionTreeNode : ConfTreeNode
    {
        private DataStorage.ConnectionInfo _connectionInfo;

        public ConnectionTreeNode(DataStorage.ConnectionInfo connectionInfo)
            : base(connectionInfo.Name, 3, 3, new GenericConnection())
        {
            _connectionInfo = connectionInfo;
            Contents.SetConfigurationData(connectionInfo);
            // Run once here so the icon matches the Active flag from the start. The base
            // constructor alone would always show image 3.
            UpdateNode();
        }

        public override bool IsDeleteable
        {
            get { return true; }
        }

        public override void Delete()
        {
            DataStorage.GetInstance().RemoveConnection(_connectionInfo.Name);
            base.Delete();
        }

        protected override void UpdateNode()
        {
            Text = ((GenericConnection)Contents).ConnectionDisplayName;
            // Uses image 3 when the connection is active and 6 when it is not. Both the normal and
            // the selected index change, so selecting the node keeps the same icon.
            ImageIndex = SelectedImageIndex = _connectionInfo.Active ? 3 : 6;
        }
    }

    public class ListTreeNode : ConfTreeNode
    {
        private DataStorage.ListInfo _listInfo;

        public ListTreeNode(DataStorage.ListInfo listInfo)
            : base(listInfo.Name, 4, 4, new Lists())
        {
            _listInfo = listInfo;
            Contents.SetConfigurationData(listInfo);
        }

        public override bool IsDeleteable
        {
            get { return true; }
        }

        public override void Delete()
        {
            // Removed from DataStorage under the list's current name.
            DataStorage.GetInstance().RemoveList(_listInfo.Name);
            base.Delete();
        }

        protected override void UpdateNode()
        {
            Text = _listInfo.Name;
        }
    }

    /// <summary>
    /// Group nodes keep the text given here, because they do not override UpdateNode.
    /// </summary>
    public class ServerGroupTreeNode : ConfTreeNode
    {
        public ServerGroupTreeNode()
            : base("Video Servers", 0, 1, new ConfPanel())
        {
        }

        public ServerTreeNode AddServer(DataStorage.ServerInfo serverInfo)
        {
            return AddNode(new ServerTreeNode(serverInfo));
        }
    }

    public class ConnectionGroupTreeNode : ConfTreeNode
    {
        public ConnectionGroupTreeNode()
            : base("Connections", 0, 1, new ConfPanel())
        {
        }

        public ConnectionTreeNode AddConnection(DataStorage.ConnectionInfo connectionInfo)
        {
            return AddNode(new ConnectionTreeNode(connectionInfo));
        }

        /// <summary>
        /// The allowed number of connections changed: the connection panels show it anew.
        /// </summary>
        public void CLKChanged()
        {
            // Every child is cast to ConfTreeNode, which holds for children added through
            // AddConnection. RefreshData re-reads the whole connection, so each panel shows its
            // current Active flag and choices again.
            foreach (ConfTreeNode node in Nodes)
                node.Contents.RefreshData();
        }
    }

    public class ListGroupTreeNode : ConfTreeNode
    {
        public ListGroupTreeNode()
            : base("Positive Address Lists", 0, 1, new ConfPanel())
        {
        }

        public ListTreeNode AddList(DataStorage.ListInfo listInfo)
        {
            return AddNode(new ListTreeNode(listInfo));
        }
    }

    public class LicenseGroupTreeNode : ConfTreeNode
    {
        public LicenseGroupTreeNode()
            : base("License", 0, 1, new ConfPanel())
        {
        }

        /// <summary>
        /// Each call adds one more licence node, which cannot be deleted, and passes the licence
        /// string to its LicenseCheck panel.
        /// </summary>
        public ConfTreeNode AddLicense(string license)
        {
            ConfTreeNode node = AddNode(new ConfTreeNode("License Management", 5, 5, new LicenseCheck()));
            node.Contents.SetConfigurationData(license);
            return node;
        }
    }
}
