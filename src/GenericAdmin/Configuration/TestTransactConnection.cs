/*
 * Checks that something connects to this machine on the configured transact port. DoExecuteTest
 * listens on that port for about 15 seconds, accepts the first connection and closes it. If
 * nothing arrives, it fails with the port in the message. FinalizeTest stops the listener and
 * closes the client as cleanup afterwards.
 */
using System.Net.Sockets;
using System.Threading;
using GenericAdmin.Configuration.Properties;
using static GenericAdmin.DataStorage;

namespace GenericAdmin.Configuration
{
    class TestTransactConnection : ConnectionTest
    {
        //==============================================================================
        public override string TestDescription
        {
            get { return Resources.TestTransactConnection; }
        }

        TcpClient _client;
        TcpListener _listener;

        //==============================================================================
        public TestTransactConnection(ConnectionInfo connectionInfo, TestDirector testDirector)
            : base(connectionInfo, testDirector)
        {
            testDirector.RegisterTestCase(this);
        }

        //==============================================================================
        public override void FinalizeTest()
        {
            if (_listener != null)
            {
                _listener.Stop();
            }

            if (_client != null)
            {
                _client.Close();
            }
        }

        //==============================================================================
        protected override TestStatus DoExecuteTest(TestStatus resultFromPrevious)
        {
            TestStatus testStatus = TestStatus.Succeeded;
            bool connection = false;

            // int.Parse throws on a non-numeric port, and the exception leaves DoExecuteTest
            // before any listener exists.
            int listenerPort = int.Parse(_connectionInfo.TransactSource.Port);
            // This constructor listens on all local IPv4 addresses.
            _listener = new TcpListener(listenerPort);
            _listener.Start();

            // Polls instead of blocking in AcceptTcpClient, so the wait has an end: 15 checks with
            // a 1-second sleep after each give roughly 15 seconds.
            for (int i = 0; i < 15; i++)
            {
                if (_listener.Pending())
                {
                    _client = _listener.AcceptTcpClient();
                    connection = true;
                    _client.Close();
                    break;
                }
                Thread.Sleep(1000);
            }

            if (!connection)
            {
                testStatus = TestStatus.Failed;
                _errorDescription = string.Format(Resources.TestTransactConnectionFailed, listenerPort);
            }

            _listener.Stop();
            return testStatus;
        }
    }
}
