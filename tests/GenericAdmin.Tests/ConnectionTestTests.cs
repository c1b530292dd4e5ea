using System;
using System.Linq;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.Configuration;
using GenericAdmin.UserControls;
using Xunit;

namespace GenericAdmin.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection run one after another, never in parallel. That matters
    /// because they all drive the shared form and the DataStorage instance.
    /// </summary>
    [Collection("App")]
    public class ConnectionTestTests
    {
        private readonly AppFixture _app;
        private readonly VideoServerFixture _videoServer;

        public ConnectionTestTests(AppFixture app, VideoServerFixture videoServer)
        {
            _app = app;
            _videoServer = videoServer;
            // xUnit builds a new instance for each test, so Clear runs before every test and each
            // one starts from the same tree and storage.
            app.Clear();
        }

        /// <summary>
        /// A connection on the video server stand-in with the given transaction source, selected.
        /// </summary>
        private DataStorage.ConnectionInfo AddConnection(int transactSource)
        {
            // Selecting index 0 of _server below relies on this server being the first entry.
            _app.AddServer(_videoServer.Url, "admin");
            _app.Form.ConfigurationAddConnection_Click(null, null);
            // The add click leaves the new connection's node selected, so its Contents is the new
            // panel; any other kind of panel makes this cast throw.
            GenericConnection panel = (GenericConnection)((ConfTreeNode)_app.Form.TreeView.SelectedNode).Contents;
            panel._server.SelectedIndex = 0;
            // Index 0 is the source on port 9100 (ConnectionTests checks this). Index 1 is a
            // source on port 9101, which the provider test reports as having no source for this
            // computer.
            panel._transactSource.SelectedIndex = transactSource;
            return panel.ConnectionInfo;
        }

        /// <summary>
        /// Something connects to the port during the transaction connection test's wait.
        /// </summary>
        private static Thread ConnectTo(string port)
        {
            Thread thread = new Thread(() =>
            {
                // Tries up to 100 times, 200 ms apart, so for about 20 seconds. A SocketException,
                // as when nothing listens on the port yet, only leads to another try. The thread
                // ends after the first connection that opens and closes, or after the last try, so
                // Join on it returns either way.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        new TcpClient("localhost", int.Parse(port)).Close();
                        return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(200);
                    }
                }
            });
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Tools > Test connection settings; the dialog is closed once every test has ended.
        /// Returns each test's status and the error texts.
        /// </summary>
        private Tuple<string[], string[]> RunTestDialog()
        {
            string[] statuses = null;
            string[] errors = null;
            AppFixture.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    // The callback returns false while the dialog is still working. Once it has
                    // read the results and closed the form, it returns true.
                    dialogs.OnForm = form =>
                    {
                        // Column 1 of each row holds the status text compared in the tests. Every
                        // row is read, so the array follows the dialog's order of tests.
                        string[] status = AppFixture.Find<TestListView>(form).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                        // An empty status or "In progress" means a test has not finished, so the
                        // results are not taken yet. If this never clears, statuses and errors
                        // stay null.
                        if (status.Any(s => s == "" || s == "In progress"))
                            return false;
                        statuses = status;
                        errors = AppFixture.Find<ErrorListBox>(form).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                        form.Close();
                        return true;
                    };
                    _app.Form.ToolsTestConnectionSettings_Click(null, null);
                }
            });
            return Tuple.Create(statuses, errors);
        }

        [Fact]
        public void AllThreeTestsPassAgainstTheStandIns()
        {
            // With the service installed and stopped, the service test can start and stop it. The
            // last assertion checks that it is left stopped.
            AppFixture.InstallService(ServiceControllerStatus.Stopped);
            DataStorage.ConnectionInfo connection = null;
            AppFixture.Run(() => connection = AddConnection(0));
            // The client starts before the dialog, so it keeps retrying until the connection test
            // listens on the source's port.
            Thread client = ConnectTo(connection.TransactSource.Port);

            Tuple<string[], string[]> result = RunTestDialog();

            // Join runs before the asserts so the client thread never outlives the test. It ends
            // within its 20 seconds of retries at the latest.
            client.Join();
            Assert.Equal(new[] { "Completed", "Completed", "Completed" }, result.Item1);
            Assert.Empty(result.Item2);
            Assert.Equal("Stopped", AppFixture.ServiceState());
        }

        [Fact]
        public void AFailedTestShowsItsErrorAndTheProviderTestIsSkipped()
        {
            // No service is installed here, so the first test fails with the start-and-stop error.
            // The second still completes, and the third is marked Skipped because an earlier test
            // failed.
            DataStorage.ConnectionInfo connection = null;
            AppFixture.Run(() => connection = AddConnection(0));
            Thread client = ConnectTo(connection.TransactSource.Port);

            Tuple<string[], string[]> result = RunTestDialog();

            client.Join();
            Assert.Equal(new[] { "Failed", "Completed", "Skipped" }, result.Item1);
            Assert.Equal(new[] { "The service could not be started and stopped." }, result.Item2);
        }

        [Fact]
        public void WithoutASelectedConnectionNoTestRuns()
        {
            AppFixture.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs(DialogResult.OK))
                {
                    _app.Form.ToolsTestConnectionSettings_Click(null, null);
                    Assert.Equal(new[] { "No connection is selected. Select a connection to test." }, dialogs.Messages);
                }
            });
        }

        [Fact]
        public void ProviderTestFailsWhenNoSourceOfThisMachineHasThePort()
        {
            DataStorage.ConnectionInfo connection = null;
            AppFixture.Run(() => connection = AddConnection(1));
            // The director is built on bare controls that are never shown. It only takes the
            // status and error of this one test.
            TestDirector director = new TestDirector(new TestListView(), new ErrorListBox());
            TestTransactProvider test = new TestTransactProvider(connection, director);

            // The Succeeded argument stands for the earlier tests' result, so the test really
            // runs. Its failure names the port of source 1, 9101, and is also passed on to the
            // director.
            Assert.Equal(TestStatus.Failed, test.ExecuteTest(TestStatus.Succeeded));
            Assert.Equal("The server " + _videoServer.Url + " has no transaction source for this computer on port 9101.", test.ErrorDescription);
            Assert.Equal(TestStatus.Failed, director.TestStatus);
        }

        [Fact]
        public void ClosingEndsAWaitingConnectionTestAndABadPortFailsIt()
        {
            // The connection is built by hand with a free port, so nothing ever connects and the
            // test can only wait.
            DataStorage.ConnectionInfo connection = new DataStorage.ConnectionInfo("Till", 9090, "TCP", true, new System.Collections.ArrayList(), null,
                new DataStorage.ServerInfo("http://localhost/", "", "", VideoOS.Sdk.SystemInformation.AuthenticationType.Basic),
                new DataStorage.TransactSourceInfo("Source", "id", AppFixture.FreePort().ToString()));
            TestDirector director = new TestDirector(new TestListView(), new ErrorListBox());
            TestTransactConnection test = new TestTransactConnection(connection, director);
            // status starts as Succeeded so the Failed assertion proves the worker thread wrote
            // its result.
            TestStatus status = TestStatus.Succeeded;
            Thread running = new Thread(() => status = test.ExecuteTest(TestStatus.Succeeded));
            running.Start();
            // The sleep gives the test time to start listening before it is ended.
            Thread.Sleep(1500);

            test.FinalizeTest();

            // FinalizeTest must end the wait and let ExecuteTest return Failed within 3 seconds.
            Assert.True(running.Join(3000));
            Assert.Equal(TestStatus.Failed, status);

            // A port that is not a number fails the same test at once, with an error description,
            // and no wait.
            connection.TransactSource.Port = "none";
            Assert.Equal(TestStatus.Failed, test.ExecuteTest(TestStatus.Succeeded));
            Assert.NotEmpty(test.ErrorDescription);
        }
    }
}
