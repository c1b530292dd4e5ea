/*
 * Links connection tests to rows of a TestListView and gathers failures in an ErrorListBox.
 * RegisterTestCase must come first: it adds a TestListItem row and maps the test to it as its
 * observer. TestStarted and TestCompleted then forward status to that row. A Failed completion
 * also sets the shared TestStatus to Failed and adds the test's ErrorDescription to the error
 * list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.Configuration.Properties;

namespace GenericAdmin.Configuration
{
    class TestDirector
    {
        TestListView _testList;
        ErrorListBox _errorList;
        Dictionary<ConnectionTest, ITestObserver> _testMap;
        TestStatus _testStatus;
        
        //==============================================================================
        public TestDirector(TestListView testList, ErrorListBox errorList)
        {
            _testList = testList;
            _errorList = errorList;
            _testMap = new Dictionary<ConnectionTest,ITestObserver>();
        }
        
        //==============================================================================
        public TestStatus TestStatus
        {
            get { return _testStatus; }
            set { _testStatus = value; }
        }

        //==============================================================================
        public void RegisterTestCase(ConnectionTest testCase)
        {
            ListViewItem testItem = new TestListItem(testCase.TestDescription);
            _testList.Items.Add(testItem);
            // The cast holds because the item is a TestListItem; registering the same test twice
            // adds a second row and points the map at the newer one.
            _testMap[testCase] = (ITestObserver)testItem;
        }

        //==============================================================================
        public void TestStarted(ConnectionTest testCase)
        {
            // Tests that were never registered are ignored.
            if (_testMap.ContainsKey(testCase))
            {
                _testMap[testCase].TestStarted();
            }
        }
        
        //==============================================================================
        public void TestCompleted(ConnectionTest testCase, TestStatus testStatus)
        {
            if (_testMap.ContainsKey(testCase))
            {
                _testMap[testCase].TestCompleted(testStatus);
                if (testStatus == TestStatus.Failed)
                {
                    // Only Failed is written here; other results leave the overall status as it
                    // was, so resetting it is up to whoever sets TestStatus.
                    _testStatus = TestStatus.Failed;
                    _errorList.AddItem(new ListViewItem(testCase.ErrorDescription, 3));
                }
            }
        }
    }
}
