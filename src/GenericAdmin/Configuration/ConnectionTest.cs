using System;
using static GenericAdmin.DataStorage;

namespace GenericAdmin.Configuration
{
    public enum TestStatus
    {
        Succeeded,
        Failed,
        Skipped
    }

    /// <summary>
    /// Told by the TestDirector when its test starts and ends.
    /// </summary>
    interface ITestObserver
    {
        void TestStarted();
        void TestCompleted(TestStatus status);
    }

    /// <summary>
    /// One test of a connection's settings. ExecuteTest runs it and reports its start and result to
    /// the TestDirector; an exception from the test fails it with the exception's message.
    /// </summary>
    abstract class ConnectionTest
    {
        protected ConnectionInfo _connectionInfo;
        protected string _errorDescription = "";
        private TestDirector _testDirector;

        protected ConnectionTest(ConnectionInfo connectionInfo, TestDirector testDirector)
        {
            _connectionInfo = connectionInfo;
            _testDirector = testDirector;
        }

        public abstract string TestDescription { get; }

        public string ErrorDescription
        {
            get { return _errorDescription; }
        }

        /// <summary>
        /// Ends a test that is still waiting, for example when the dialog closes.
        /// </summary>
        public virtual void FinalizeTest()
        {
        }

        public TestStatus ExecuteTest(TestStatus resultFromPrevious)
        {
            _testDirector.TestStarted(this);
            TestStatus testStatus;
            try
            {
                testStatus = DoExecuteTest(resultFromPrevious);
            }
            catch (Exception ex)
            {
                _errorDescription = ex.Message;
                testStatus = TestStatus.Failed;
            }
            _testDirector.TestCompleted(this, testStatus);
            return testStatus;
        }

        protected abstract TestStatus DoExecuteTest(TestStatus resultFromPrevious);
    }
}
