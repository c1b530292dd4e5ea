using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GenericAdmin.AppControls;
using GenericAdmin.UserControls;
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
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "GenericAdminTests" + Process.GetCurrentProcess().Id);
        private static Control _invoker;

        public AppFixture()
        {
            Directory.CreateDirectory(Folder);
            // The firewall settings key that a Windows machine has, as the start command makes it.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters").Close();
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
                ConfToolGlobals.ServiceName = "GenericAdminTest" + Process.GetCurrentProcess().Id;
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

        /// <summary>
        /// Removes every entry the tests added, so each test starts with an empty tree.
        /// </summary>
        public void Clear()
        {
            Run(() =>
            {
                for (int group = 0; group < 3; group++)
                {
                    foreach (ConfTreeNode node in Form.TreeView.Nodes[group].Nodes.Cast<ConfTreeNode>().ToList())
                        node.Delete();
                }
                DataStorage.GetInstance().Servers.Clear();
                DataStorage.GetInstance().Connections.Clear();
                DataStorage.GetInstance().Lists.Clear();
                Form.TreeView.SelectedNode = Form.TreeView.Nodes[0];
                DataStorage.GetInstance().Updated = false;
                Form.ServerNeedsRestart = false;
            });
            UninstallService();
        }

        /// <summary>
        /// Configuration > Add server, then address, user and password in its panel, and Refresh.
        /// </summary>
        public ServerTreeNode AddServer(string url, string password)
        {
            Form.ConfigurationAddServer_Click(null, null);
            ServerTreeNode node = (ServerTreeNode)Form.TreeView.SelectedNode;
            VideoServerPanel panel = (VideoServerPanel)node.Contents;
            panel._host.Text = url;
            panel._user.Text = "admin";
            panel._password.Text = password;
            Form.ConfigurationRefresh_Click(null, null);
            return node;
        }

        public static T Find<T>(Control root, string name = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T && (name == null || child.Name == name))
                    return (T)child;
                T found = Find<T>(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Clicks a menu command of the main window, e.g. ClickMenu("Tools", "Start Server").
        /// </summary>
        public void ClickMenu(params string[] path)
        {
            ToolStripItemCollection items = Find<MenuStrip>(Form).Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        public static void InstallService(ServiceControllerStatus status)
        {
            Directory.CreateDirectory(ServiceController.ServicesFolder);
            File.WriteAllLines(ServiceFile, new[] { status.ToString(), "Test service" });
        }

        public static string ServiceState()
        {
            return File.ReadAllLines(ServiceFile)[0];
        }

        public static void UninstallService()
        {
            File.Delete(ServiceFile);
        }

        private static string ServiceFile
        {
            get { return Path.Combine(ServiceController.ServicesFolder, ConfToolGlobals.ServiceName); }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Clear();
            Run(() => Form.Close());
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The video server stand-in, started from its data file with ports free on this machine.
    /// </summary>
    public class VideoServerFixture : IDisposable
    {
        private readonly Process _server;

        public VideoServerFixture()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(folder, "videoserver.xml"));
            int port = AppFixture.FreePort();
            string adminPort = AppFixture.FreePort().ToString();
            data.DocumentElement.SetAttribute("port", port.ToString());
            foreach (XmlElement connection in data.SelectNodes("//connection"))
                connection.SetAttribute("port", adminPort);
            string file = Path.Combine(AppFixture.Folder, "videoserver.xml");
            Directory.CreateDirectory(AppFixture.Folder);
            data.Save(file);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "VideoServer.exe") + "\" \"" + file + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            _server = Process.Start(start);
            _server.StandardOutput.ReadLine();
            Url = "http://localhost:" + port + "/";
        }

        public string Url { get; private set; }

        public void Dispose()
        {
            _server.Kill();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>, ICollectionFixture<VideoServerFixture>
    {
    }

    /// <summary>
    /// Answers the message boxes the tool shows while it is in use, in the order given (the last
    /// answer again for any further box), and keeps their texts. Other modal forms are handed to
    /// OnForm, which closes them when it is done. Create and dispose it on the UI thread.
    /// </summary>
    public class Dialogs : IDisposable
    {
        private static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        private readonly DialogResult[] _answers;
        private readonly HashSet<Form> _answered = new HashSet<Form>();

        public Dialogs(params DialogResult[] answers)
        {
            _answers = answers;
            _timer.Interval = 50;
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        public List<string> Messages { get; } = new List<string>();

        public Func<Form, bool> OnForm { get; set; }

        private void Timer_Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || _answered.Contains(form))
                    continue;
                if (form.GetType().DeclaringType == typeof(MessageBox))
                {
                    _answered.Add(form);
                    Messages.Add((string)MessageText.GetValue(form));
                    form.DialogResult = _answers[Math.Min(Messages.Count - 1, _answers.Length - 1)];
                }
                else if (form.Modal && OnForm != null && OnForm(form))
                {
                    _answered.Add(form);
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
