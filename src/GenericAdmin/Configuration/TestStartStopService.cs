/*
 * Checks that the configured Windows service can be started and then stopped again. It first
 * queries ServiceControl and fails at once if the service reports Error or NotRegistered.
 * Otherwise it starts the service, waits for Running, stops it and waits for Stopped. It runs
 * whatever the previous test's result was, and it registers itself with the TestDirector when
 * constructed.
 */
using System;
using System.ServiceProcess;
using GenericAdmin.Configuration.Properties;
using static GenericAdmin.DataStorage;
using VideoOS.Analytics.Config;

namespace GenericAdmin.Configuration
{
    class TestStartStopService : ConnectionTest
    {
        //==============================================================================
        public override string TestDescription
        {
            get { return Resources.TestStartStopService; }
        }

        //==============================================================================
        public TestStartStopService(ConnectionInfo connectionInfo, TestDirector testDirector)
            : base(connectionInfo, testDirector)
        {
            testDirector.RegisterTestCase(this);
        }

        //==============================================================================
        protected override TestStatus DoExecuteTest(TestStatus resultFromPrevious)
        {
            TestStatus testStatus = TestStatus.Succeeded;
            var status = ServiceControl.GetServiceStatus(ConfToolGlobals.ServiceName, 5);
            if (status == ServiceStatus.Error || status == ServiceStatus.NotRegistered)
            {
                _errorDescription = Resources.TestStartStopServiceFailed;
                return TestStatus.Failed;
            }

            ServiceController sc = null;
            try
            {
                sc = new ServiceController(ConfToolGlobals.ServiceName);
                if (sc != null)
                {
                    // Start the service
                    sc.Start();
                    // Waits up to 5 seconds; a timeout makes WaitForStatus throw, and the catch
                    // below turns that into a failure.
                    sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 5));
                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        _errorDescription = Resources.TestStartStopServiceFailed;
                        testStatus = TestStatus.Failed;
                    }
                    else
                    {
                        // Stop the service
                        sc.Stop();
                        // The stop is attempted only after Running was confirmed, and it gets a
                        // longer wait of up to 20 seconds.
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                        if (sc.Status != ServiceControllerStatus.Stopped)
                        {
                            _errorDescription = Resources.TestStartStopServiceFailed;
                            testStatus = TestStatus.Failed;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ServiceController names the local machine ".", so where the message contains
                // "computer '.'" that phrase is replaced with the localized
                // Resources.LocalComputer text before display.
                _errorDescription = ex.Message.Replace("computer '.'", Resources.LocalComputer);
                testStatus = TestStatus.Failed;
            }
            finally
            {
                // Releases the controller whether the test passed, failed or threw.
                if (sc != null)
                    sc.Close();
            }

            return testStatus;
        }
    }
}
