using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using GenericAdmin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GenericAdmin.Tests
{
    /// <summary>
    /// The tool as Program.Main starts it, once for all tests, on its own UI thread: the globals
    /// point at a temporary configuration folder and a test service, and the main window is shown.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "GenericAdminTests" + System.Diagnostics.Process.GetCurrentProcess().Id);
        private static Control _invoker;

        public AppFixture()
        {
            Directory.CreateDirectory(Folder);
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                _invoker = new Control();
                _invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();

            Run(() =>
            {
                ConfToolGlobals.InitializeValues();
                ConfToolGlobals.ConfigurationPath = Path.Combine(Folder, "Generic");
                ConfToolGlobals.ServerConfigurationPath = Path.Combine(Folder, "Server", "A", "B");
                ConfToolGlobals.ServiceName = "GenericAdminTest" + System.Diagnostics.Process.GetCurrentProcess().Id;
                MainForm.InitializedEvent += () => { };
                MainForm.GetInstance().Show();
            });
        }

        public MainForm Form
        {
            get { return MainForm.GetInstance(); }
        }

        /// <summary>
        /// Runs the action on the UI thread, as a user's click would, and passes on its exception.
        /// </summary>
        public static void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            _invoker.Invoke((MethodInvoker)(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
            }));
            if (error != null)
                error.Throw();
        }

        public static void InstallService(ServiceControllerStatus status)
        {
            Directory.CreateDirectory(ServiceController.ServicesFolder);
            File.WriteAllLines(Path.Combine(ServiceController.ServicesFolder, ConfToolGlobals.ServiceName), new[] { status.ToString(), "Test service" });
        }

        public static void UninstallService()
        {
            File.Delete(Path.Combine(ServiceController.ServicesFolder, ConfToolGlobals.ServiceName));
        }

        public void Dispose()
        {
            Run(() =>
            {
                DataStorage.GetInstance().Updated = false;
                Form.ServerNeedsRestart = false;
                Form.Close();
            });
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
