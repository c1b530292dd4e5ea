/*
 * Lets any thread update a test row: SetItemStatus re-invokes itself on the control's UI thread
 * through Invoke when called from another thread, then sets the row's image index and the text of
 * its second column.
 */
using System;
using System.Windows.Forms;
using GenericAdmin.Configuration;

namespace GenericAdmin.AppControls
{
    class TestListView : ListView
    {
        //==============================================================================
        public TestListView() : base()
        {
        }

        //==============================================================================
        public void SetItemStatus(TestListItem item, int itemIcon, string itemStatus)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetItemStatusCallback(this.SetItemStatus), new Object[] { item, itemIcon, itemStatus });
                return;
            }
            item.ImageIndex = itemIcon; 
            // Index 1 is the status column, which TestListItem's constructor adds, so it exists
            // for every row built that way.
            item.SubItems[1].Text = itemStatus;
        }

        //==============================================================================
        private delegate void SetItemStatusCallback(TestListItem item, int itemIcon, string itemStatus);

    }
}
