using System.Windows.Forms;

namespace GenericAdmin.AppControls
{
    /// <summary>
    /// The configuration tree on the left of the main window.
    /// </summary>
    public class ConfTreeView : TreeView
    {
        public ConfTreeView() : base()
        {
            HideSelection = false;
        }

        public TreeNode AddItem(TreeNode node)
        {
            Nodes.Add(node);
            return node;
        }
    }
}
