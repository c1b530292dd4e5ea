using System;
using System.ServiceProcess;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

namespace VideoOS.Analytics.Config
{
    /// <summary>
    ///  Helper methods to query and control Windows services
    /// </summary>
    public class ServiceControl
    {
        /// <summary>
        ///  defines the wait time
        /// </summary>
        private static readonly int _defaultWaitForStatus = 20;

        /// <summary>
        /// Constructor
        /// </summary>
        private ServiceControl()
        {
        }

        /// <summary>
        /// Gets the status of the service
        /// </summary>
        public static ServiceStatus GetServiceStatus(string serviceName, int maxTime)
        {
            // Error is returned when maxTime is zero or less, when the service never settles on
            // Stopped or Running within the polls, or when the query throws.
            ServiceStatus result = ServiceStatus.Error;
            ServiceController sc = null;
            try
            {
                sc = new ServiceController(serviceName);
                // poll once a second, at most maxTime times
                for (int count = 0; count < maxTime; count++)
                {
                    // Pending states such as StartPending or StopPending are neither branch, so
                    // the loop sleeps and asks again; with the default of 20 this can block the
                    // caller for about 20 seconds.
                    ServiceControllerStatus status = sc.Status;
                    if (status == ServiceControllerStatus.Stopped)
                    {
                        result = ServiceStatus.Stopped;
                        break;
                    }
                    if (status == ServiceControllerStatus.Running)
                    {
                        result = ServiceStatus.Running;
                        break;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                // A missing service or denied access ends up here and is reported only as Error,
                // with the exception text sent to trace output.
                Trace.WriteLine(e.ToString());
                result = ServiceStatus.Error;
            }
            finally
            {
                if (sc != null)
                    sc.Close();
            }
            return result;
        }

        /// <summary>
        /// Gets the status of the service
        /// </summary>
        public static ServiceStatus GetServiceStatus(string serviceName)
        {
            return GetServiceStatus(serviceName, _defaultWaitForStatus);
        }

        /// <summary>
        /// Start the service
        /// </summary>
        public static ServiceStatus StartService(string serviceName)
        {
            ServiceController sc = null;
            // This check can itself wait up to the default 20 polls while the service is in a
            // pending state before any start is attempted.
            ServiceStatus result = ServiceControl.GetServiceStatus(serviceName);
            if (result != ServiceStatus.Running)
            {
                try
                {
                    sc = new ServiceController(serviceName);
                    sc.Start();
                    // WaitForStatus throws once the five seconds run out, so a slow start is
                    // reported through the catch block rather than by the status check below.
                    sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 5));
                    sc.Close();
                    // Clearing sc after closing it keeps the finally block from closing it a
                    // second time.
                    sc = null;
                    // A fresh query re-reads the status once WaitForStatus returns, and its
                    // polling gives a service still starting up further time to settle.
                    result = ServiceControl.GetServiceStatus(serviceName);
                    if (result != ServiceStatus.Running)
                    {
                        System.Windows.Forms.MessageBox.Show(GenericAdmin.Configuration.Properties.Resources.FailedToStartService + " " + serviceName
                            , GenericAdmin.Configuration.Properties.Resources.ServiceDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception x)
                {
                    // The service exception names the local machine as computer '.', so that text
                    // is replaced with a localized label before it is shown.
                    string message = x.Message.Replace("computer '.'", GenericAdmin.Configuration.Properties.Resources.LocalComputer);
                    System.Windows.Forms.MessageBox.Show(GenericAdmin.Configuration.Properties.Resources.FailedToStartService + " "
                        + serviceName + "\n\n" + message, GenericAdmin.Configuration.Properties.Resources.ServiceDlgCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Error is returned even when the dialog has already told the operator, so
                    // callers must not show a second message.
                    result = ServiceStatus.Error;
                }
                finally
                {
                    if (sc != null)
                        sc.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Stop the service
        /// </summary>
        public static ServiceStatus StopService(string serviceName)
        {
            ServiceController sc = null;
            ServiceStatus result = ServiceControl.GetServiceStatus(serviceName);
            if (result != ServiceStatus.Stopped)
            {
                try
                {
                    sc = new ServiceController(serviceName);
                    sc.Stop();
                    // Stopping is given twenty seconds, four times the start timeout, before
                    // WaitForStatus throws into the catch block.
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                    sc.Close();
                    sc = null;
                    // The short pause lets the service controller settle after the stop before the
                    // fresh status query.
                    Thread.Sleep(100);
                    result = ServiceControl.GetServiceStatus(serviceName);
                    if (result != ServiceStatus.Stopped)
                    {
                        System.Windows.Forms.MessageBox.Show(GenericAdmin.Configuration.Properties.Resources.FailedToStopService + " " + serviceName
                            , GenericAdmin.Configuration.Properties.Resources.ServiceDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception x)
                {
                    string message = x.Message.Replace("computer '.'", GenericAdmin.Configuration.Properties.Resources.LocalComputer);
                    System.Windows.Forms.MessageBox.Show(GenericAdmin.Configuration.Properties.Resources.FailedToStopService + " "
                        + serviceName + "\n\n" + message, GenericAdmin.Configuration.Properties.Resources.ServiceDlgCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    result = ServiceStatus.Error;
                }
                finally
                {
                    if (sc != null)
                        sc.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Restart the service - return true if successful
        /// </summary>
        public static bool RestartService(string serviceName)
        {
            bool success = true;
            // The stop result is ignored; a failed stop has already shown its own dialog, and the
            // start is attempted regardless.
            StopService(serviceName);
            ServiceStatus status = StartService(serviceName);
            success = (status == ServiceStatus.Running);
            return success;
        }

        /// <summary>
        /// returns true if a service is installed and false otherwise
        /// </summary>
        /// <param name="name">either the ServiceName or the DisplayName of a service </param>
        public static bool ServiceExists(string name)
        {
            bool isInstalled = false;

            ServiceController[] controllers = ServiceController.GetServices();

            // convert name to uppercase
            name = name.ToUpper();

            // run through all installed services
            for (int count = 0; count < controllers.Length; count++)
            {
                ServiceController controller = controllers[count];

                // convert service name and display name to uppercase 
                string serviceName = controller.ServiceName.ToUpper();
                string displayName = controller.DisplayName.ToUpper();

                // A match on either the internal service name or the display name counts as
                // installed.
                if (serviceName == name || displayName == name)
                {
                    isInstalled = true;
                    break;
                }
            }
            return isInstalled;
        }

        /// <summary>
        /// Waits until a service is running or stopped. 
        /// Name can be either the value of the ServiceName or DisplayName property of a service
        /// timeOut is value in seconds. 0 indicates no timeout
        /// </summary>
        public static bool WaitForService(string name, ServiceStatus status, int timeOut)
        {
            bool success = true;
            try
            {
                ServiceControllerStatus controllerStatus;
                switch (status)
                {
                    case ServiceStatus.Running:
                        controllerStatus = ServiceControllerStatus.Running;
                        break;
                    case ServiceStatus.Stopped:
                        controllerStatus = ServiceControllerStatus.Stopped;
                        break;
                    default:
                        // This throw is caught by the outer handler, so an unsupported status
                        // yields false instead of an exception.
                        throw (new ArgumentException("Only 'Stopped' and 'Running' are valid arguments", "status"));
                }
                ServiceController serviceController = new ServiceController(name);
                try
                {
                    if (timeOut <= 0)
                    {
                        // Without a timeout this call can block the calling thread forever if the
                        // service never reaches the state.
                        serviceController.WaitForStatus(controllerStatus);
                    }
                    else
                    {
                        // TicksPerSecond is a long, so large values of timeOut do not overflow int.
                        TimeSpan span = new TimeSpan(timeOut * TimeSpan.TicksPerSecond);
                        serviceController.WaitForStatus(controllerStatus, span);
                    }

                }
                catch (Exception)
                {
                    // A timeout or a missing service both end up here and are reported only as
                    // false.
                    success = false;
                }
                finally
                {
                    serviceController.Close();
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Waits for a service to run - returns true if the service is running before the method returns 
        /// </summary>
        public static bool WaitForServiceToRun(string name)
        {
            // A timeout of 0 waits with no limit, so this returns only once the service runs or
            // the wait fails.
            return WaitForService(name, ServiceStatus.Running, 0);
        }

        /// <summary>
        /// Waits for a service to stop - returns true if the service is stopped before the method returns 
        /// </summary>
        public static bool WaitForServiceToStop(string name)
        {
            return WaitForService(name, ServiceStatus.Stopped, 0);
        }
    }
}
