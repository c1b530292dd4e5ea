/*
 * A list row that acts as a test's observer, turning start and completion events into an icon
 * index and localized status text on its owning TestListView.
 */
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.Configuration.Properties;

namespace GenericAdmin.Configuration
{
    class TestListItem : ListViewItem, ITestObserver
    {
        public TestListView TestListView
        {
            // This is null until the row is added to a list view, so the observer calls need the
            // row added first, as TestDirector.RegisterTestCase does.
            get { return(TestListView)ListView; }
        }
        
        public TestListItem(string itemText)
            : base(itemText)
        {
            // Creates the status column that SetItemStatus writes at sub-item index 1.
            SubItems.Add(new ListViewItem.ListViewSubItem());
        }
        
        #region ITestObserver Members

        //==============================================================================
        public void TestStarted()
        {
            TestListView.SetItemStatus(this, 0, Resources.TestStatusInProgress);
        }

        //==============================================================================
        public void TestCompleted(TestStatus status)
        {
            // Any status other than these three leaves the row unchanged; Skipped uses image index
            // -1, which shows no image.
            switch (status)
            {
                case TestStatus.Succeeded:
                    TestListView.SetItemStatus(this, 1, Resources.TestStatusCompleted);
                    break;
                case TestStatus.Failed:
                    TestListView.SetItemStatus(this, 2, Resources.TestStatusFailed);
                    break;
                case TestStatus.Skipped:
                    TestListView.SetItemStatus(this, -1, Resources.TestStatusSkipped);
                    break;
            }
        }
        #endregion
    }
}
