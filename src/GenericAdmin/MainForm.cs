/*
 * Runs the main administration window as a single shared instance. It loads a configuration XML
 * file into the shared DataStorage store and shows it in the left-hand tree as four group nodes;
 * the selected node's panel appears on the right. Menu and toolbar handlers add servers,
 * connections and lists with unique default names, save the store, and start, stop or restart a
 * Windows service. A background thread polls that service every 500 ms and passes its state to the
 * UI thread through Invoke, which updates the status bar and the start/stop/restart controls. A
 * restart flag, raised by saving or by external update events, drives the restart prompt shown
 * when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using System.Management;
using System.ServiceProcess;
using System.Runtime.InteropServices;  //for Marshal
using System.Threading;
using Microsoft.Win32;
using VideoOS.SDK;
using VideoOS.Sdk.SystemInformation;
using GenericAdmin.AppControls;
using GenericAdmin.Configuration;
using GenericAdmin.Configuration.Properties;
using GenericAdmin.UserControls;
using VideoOS.Analytics.Config;

namespace GenericAdmin
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The single instance; only GetInstance creates and initializes it.
        /// </summary>
        static MainForm _instance = null;
        /// <summary>
        /// The shared configuration store that every load, edit and save goes through; its Updated
        /// flag marks changes not yet written to the file.
        /// </summary>
        DataStorage _dataStore = DataStorage.GetInstance();
        /// <summary>
        /// The Updated value that the title bar last showed. UpdateTitlebar compares it with the
        /// store to skip repainting when nothing has changed. It starts true, so a first call made
        /// while the store is clean sees a difference and repaints.
        /// </summary>
        bool _dataUpdated = true;
        /// <summary>
        /// Group nodes are cached here by InitializeSetupViewer so that the parse and add handlers
        /// can attach children without searching the tree.
        /// </summary>
        ServerGroupTreeNode _serverGroupNode;
        ConnectionGroupTreeNode _connectionGroupNode;
        ListGroupTreeNode _listGroupNode;
        LicenseGroupTreeNode _licenseGroupNode;
        /// <summary>
        /// Set by every save in this session and never cleared in this class.
        /// </summary>
        bool _updatedSinceLaunch = false;
        /// <summary>
        /// Raised by a save or by an external update while the service runs; cleared just before
        /// StartServer or RestartServer asks the service to start. The status bar and
        /// SaveAndRestart both read it.
        /// </summary>
        bool _serverNeedsRestart = false;
        /// <summary>
        /// The polling thread, started at the end of Initialize and aborted in MainForm_FormClosed.
        /// </summary>
        Thread _serviceUpdateThread;
        /// <summary>
        /// Cached reconnect timeout in seconds for InvokeAndWait; zero means it has not been read
        /// yet.
        /// </summary>
        int _invokeAndWaitInterval = 0;
        /// <summary>
        /// Fallback timeout in seconds, used when the app setting is absent or not an integer.
        /// </summary>
        int _invokeAndWaitDefaultInterval = 10;

        /// <summary>
        /// Changing this does not repaint by itself; the polling thread shows the new text and icon
        /// on its next pass, within about half a second.
        /// </summary>
        public bool ServerNeedsRestart { get => _serverNeedsRestart; set => _serverNeedsRestart = value; }

        /// <summary>
        /// Setting this only records the value; UpdateTitlebar does the repainting.
        /// </summary>
        public bool DataUpdated
        {
            set { _dataUpdated = value; }
            get { return _dataUpdated; }
        }
        public bool UpdatedSinceLaunch
        {
            set { _updatedSinceLaunch = value; }
            get { return _updatedSinceLaunch; }
        }
        /// <summary>
        /// The ConfTreeView holding the group nodes; the add and test handlers select and read
        /// nodes through it.
        /// </summary>
        public ConfTreeView TreeView
        {
            get { return _setupViewer; }
        }

        /// <summary>
        /// Reads the app setting once and caches it. For example, "30" gives every server up to 30
        /// seconds to reconnect, while a missing or non-numeric value gives 10. A configured "0"
        /// parses successfully but leaves the cache at zero, so the setting is read again on every
        /// access and 0 is returned.
        /// </summary>
        private int InvokeAndWaitInterval
        {
            get
            {
                if (_invokeAndWaitInterval == 0)
                {
                    // Get value from file
                    string value = ConfigurationManager.AppSettings["InvokeAndWaitInterval"];
                    // TryParse fails on a null value from a missing key, which leads to the
                    // default.
                    if (!Int32.TryParse(value, out _invokeAndWaitInterval))
                    {
                        // Use default value
                        _invokeAndWaitInterval = _invokeAndWaitDefaultInterval;
                    }
                }
                return _invokeAndWaitInterval;
            }
        }
        public delegate void InitializedHandler();
        /// <summary>
        /// Static event raised once, right after the first instance is initialized.
        /// </summary>
        public static event InitializedHandler InitializedEvent;

        /// <summary>
        /// Protected so that instances come only from GetInstance; it builds no controls, because
        /// Initialize does that.
        /// </summary>
        protected MainForm()
        {
        }

        /// <summary>
        /// Builds the controls, the tree and the data, refreshes all servers, and starts the
        /// polling thread. Each step relies on the one before it: the parser needs the group nodes,
        /// and the refresh needs the parsed servers.
        /// </summary>
        private void Initialize()
        {
            // The designer controls, including the tree, must exist before the group nodes are
            // added to it.
            InitializeComponent();

            InitializeSetupViewer();
            Icon = ConfToolGlobals.ApplicationIcon;

            // Fills the store and attaches child nodes to the groups created just above.
            ReadXMLFile();
            // Update data from all servers
            RefreshConnections(true);
            // Add empty license group node.
            _licenseGroupNode.AddLicense("");
            // The license group always gets one child, added with an empty argument, and is shown
            // expanded.
            _licenseGroupNode.Expand();

            // The order is very important
            _setupViewer.Focus();
            // Cleared after loading and refreshing, so the startup state counts as saved and the
            // first edit is the first change.
            _dataStore.Updated = false;
            Text = ConfToolGlobals.AppTitle;

            // Events
            GenericConnection.IntradaUpdatedEvent += new GenericConnection.IntradaUpdatedHandler(Connections_IntradaUpdatedEvent);
            // Subscribes to static events: one marks the service for restart, the other forwards
            // license key changes to the connection group.
            LicenseCheck.CLKChangedEvent += new LicenseCheck.ConnectionLicenseKeyChanged(LicenseCheck_CLKChangedEvent);


            // Created without IsBackground, so it is a foreground thread; its endless loop would
            // keep the process alive unless MainForm_FormClosed aborts it.
            _serviceUpdateThread = new Thread(UpdateServiceStatusThread);
            _serviceUpdateThread.Priority = ThreadPriority.BelowNormal;
            _serviceUpdateThread.Start();
        }

        /// <summary>
        /// Lazily creates the singleton. The first call constructs, initializes and announces it;
        /// later calls return the same object.
        /// </summary>
        public static MainForm GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MainForm();
                _instance.Initialize();
                // Raised only on first creation; an observer that subscribes later is never
                // notified.
                InitializedEvent(); // Notify observers of initialization
            }
            return _instance;
        }

        /// <summary>
        /// Refresh repaints at once, so the text shows while long synchronous work such as
        /// RefreshConnections keeps the UI thread busy.
        /// </summary>
        public void SetAppStatus(string appStatus)
        {
            _appStatus.Text = appStatus;
            Refresh();
        }

        public void ResetAppStatus()
        {
            SetAppStatus(Resources.AppStatusReady);
        }

        /// <summary>
        /// Updates status text, optionally reconnects every server, then reloads the data of each
        /// panel. Servers reconnect one after another, each with its own timeout, so three servers
        /// at 10 seconds can block for up to 30 seconds. The selected connection gets
        /// UpdateUserData instead of RefreshData, so values being typed into it are kept.
        /// </summary>
        public void RefreshConnections(bool reconnect)
        {
            Cursor.Current = Cursors.WaitCursor;
            SetAppStatus(Resources.AppStatusServersConnect);

            if (reconnect)
            {
                // Recreate the server connections
                foreach (DataStorage.ServerInfo server in _dataStore.Servers)
                {
                    // Each server's ConnectAndUpdate runs on its own worker thread; if it overruns
                    // the interval, ResetConnection is called for that server.
                    InvokeAndWait(new ServerReconnectDelegate(server.ConnectAndUpdate), server.ResetConnection, InvokeAndWaitInterval);
                }
            }

            SetAppStatus(Resources.AppStatusConnectionRefresh);

            // Refresh the Video server setup
            foreach (ConfTreeNode node in _serverGroupNode.Nodes)
                node.Contents.RefreshData();

            // Refresh the connection setup
            foreach (ConfTreeNode node in _connectionGroupNode.Nodes)
                if (node == this._setupViewer.SelectedNode as ConfTreeNode)
                    node.Contents.UpdateUserData(); // Update the selected node so no unwanted input is lost
                else
                    node.Contents.RefreshData();

            // Re-read so that the license panels refreshed below show the current code.
            _dataStore.SoftwareLicenseCode = InstallationType.GetSoftwareLicenseCode();
            // Refresh the License setup
            foreach (ConfTreeNode node in _licenseGroupNode.Nodes)
                node.Contents.RefreshData();

            // Restores the ready text and the normal cursor once the refresh is done.
            ResetAppStatus();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Adds the four groups in a fixed order (servers, connections, lists, licenses), which is
        /// also their order in the tree.
        /// </summary>
        public void InitializeSetupViewer()
        {
            _serverGroupNode = (ServerGroupTreeNode)this.TreeView.AddItem(new ServerGroupTreeNode());
            _connectionGroupNode = (ConnectionGroupTreeNode)this.TreeView.AddItem(new ConnectionGroupTreeNode());
            _listGroupNode = (ListGroupTreeNode)this.TreeView.AddItem(new ListGroupTreeNode());
            _licenseGroupNode = (LicenseGroupTreeNode)this.TreeView.AddItem(new LicenseGroupTreeNode());

        }

        /// <summary>
        /// Loads the configuration file in this order: server GUID, lists, servers, license key,
        /// active connections, then disabled connections. Servers come before connections because
        /// ParseConnection looks servers up by address in the store. Any exception shows its
        /// message and ends parsing; everything already added stays. A missing file loads nothing,
        /// and only the license fallback below runs.
        /// </summary>
        public void ReadXMLFile()
        {
            XmlDocument xmlDoc = new XmlDocument();

            string xmlPath = Path.Combine(ConfToolGlobals.ConfigurationPath, ConfToolGlobals.ConfigurationFile);
            // Read before the file check, so it is set even when no file exists.
            _dataStore.SoftwareLicenseCode = InstallationType.GetSoftwareLicenseCode();

            if (File.Exists(xmlPath))
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlPath);
                // A null resolver stops the reader from fetching external resources such as DTDs.
                xmlReader.XmlResolver = null;

                try
                {
                    xmlReader.Read();
                    xmlDoc.Load(xmlReader);
                    //Get analytics server GUID
                    XmlNodeList nodeList = xmlDoc.SelectNodes("AnalyticsSettings");
                    // Only the first root element is read; if it has no GUID element, the stored
                    // GUID is left unchanged.
                    foreach (XmlNode node in nodeList)
                    {
                        if (node["analytics_server_guid"] == null)
                        {
                            break;
                        }
                        _dataStore.Analyticserverguid = node["analytics_server_guid"].InnerText;
                        break;
                    }

                    // Get the analysis group (list) setup
                    nodeList = xmlDoc.SelectNodes("AnalyticsSettings/PositiveLists/PositiveList");
                    // Each positive list has a name attribute and optional description and
                    // priority, which default to empty strings, plus any number of ip children.
                    foreach (XmlNode node in nodeList)
                    {
                        string name = "";
                        string description = "";
                        string priority = "";
                        ArrayList iplist = new ArrayList();

                        XmlElement element = node as XmlElement;

                        name = element.GetAttribute("name");

                        if (node["description"] != null)
                            description = node["description"].InnerText;

                        if (node["priority"] != null)
                            priority = node["priority"].InnerText;

                        //Now iterate over ips
                        XmlNodeList ipNodeList = element.SelectNodes("ip");
                        foreach (XmlNode ipNode in ipNodeList)
                        {
                            string objectName = "";
                            string objectType = "";
                            string timestamp = "";
                            string timestamptype = "";
                            // object_name is required: if it is missing, the indexer returns null,
                            // and the exception ends the whole load in the catch below.
                            objectName = ipNode["object_name"].InnerText;
                            objectType = ipNode["object_name"].GetAttribute("type");
                            // A timestamp is optional; without one, both the value and its type
                            // stay empty.
                            if (ipNode["now_time_stamp"] != null)
                            {
                                timestamp = ipNode["now_time_stamp"].InnerText;
                                timestamptype = ipNode["now_time_stamp"].GetAttribute("type");
                            }
                            DataStorage.IpInfo ip = new DataStorage.IpInfo(objectName, objectType, timestamp, timestamptype);
                            iplist.Add(ip);
                        }

                        // AddList can return null, and then no tree node is created for that
                        // entry.
                        DataStorage.ListInfo list = _dataStore.AddList(name, description, priority, iplist);
                        if (list != null)
                        {
                            _listGroupNode.AddList(list);
                            _listGroupNode.Expand();
                        }
                    }

                    // Get the analytics server setup
                    nodeList = xmlDoc.SelectNodes("AnalyticsSettings/Servers/Server");
                    foreach (XmlNode node in nodeList)
                    {
                        ParseServer(node);
                    }

                    // If the file has no Connections element, this is null and the indexer throws,
                    // so the catch ends parsing with both connection sections unread.
                    XmlNode Connections = xmlDoc.SelectSingleNode("AnalyticsSettings/Connections");
                    if (Connections["connection_license_key"] != null)
                    {
                        _dataStore.ConnectionLicenseKey = Connections["connection_license_key"].InnerText;
                    }
                    else
                    {
                        // An empty key makes the fallback after the try block fetch one from the
                        // installation.
                        _dataStore.ConnectionLicenseKey = "";
                    }
                    // Get the Connections setup
                    nodeList = xmlDoc.SelectNodes("AnalyticsSettings/Connections/Connection");
                    // Connections under Connections are loaded as active; those under
                    // DisabledConnections, below, are loaded as inactive.
                    ParseConnectionList(nodeList, true);

                    // Get the disabled Connections setup
                    nodeList = xmlDoc.SelectNodes("AnalyticsSettings/DisabledConnections/Connection");
                    ParseConnectionList(nodeList, false);

                    // The reader is closed on both the success path and the error path.
                    xmlReader.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    xmlReader.Close();
                }
            }
            // Applies when the file is missing, has no key, or has an empty key.
            if (string.IsNullOrEmpty(_dataStore.ConnectionLicenseKey))
            {
                _dataStore.ConnectionLicenseKey = InstallationType.GetConnectionLicenseKey();
            }
        }

        /// <summary>
        /// Builds one server entry from a Server element. Missing fields keep their defaults: the
        /// default address, an empty user and password, and Basic authentication. Only the three
        /// listed authentication strings change the type, so "Windows" gives Windows, while an
        /// unknown or empty string keeps Basic.
        /// </summary>
        private void ParseServer(XmlNode node)
        {
            string host = ConfToolGlobals.DefaultServerAdress;
            string username = "";
            string encryptedPassword = "";
            string password = "";           
            string authentication = "";
            VideoOS.Sdk.SystemInformation.AuthenticationType authType = VideoOS.Sdk.SystemInformation.AuthenticationType.Basic;

            if (node["image_server_url"] != null)
                host = node["image_server_url"].InnerText;

            if (node["image_server_userid"] != null)
                username = node["image_server_userid"].InnerText;

            if (node["image_server_password"] != null)
            {
                encryptedPassword = node["image_server_password"].InnerText;
                Crypto crypto = new Crypto();
                // The password is stored encrypted in the file and held decrypted in the store.
                password = crypto.Decrypt(encryptedPassword, ConfToolGlobals.EncryptionKey);
            }

            if (node["image_server_authentication"] != null)
            {
                authentication = node["image_server_authentication"].InnerText;
                switch (authentication)
                {
                    case "Basic":
                        authType = VideoOS.Sdk.SystemInformation.AuthenticationType.Basic;
                        break;
                    case "Windows":
                        authType = VideoOS.Sdk.SystemInformation.AuthenticationType.Windows;
                        break;
                    case "WindowsDefault":
                        authType = VideoOS.Sdk.SystemInformation.AuthenticationType.WindowsDefault;
                        break;
                    default:
                        break;
                }
            }

            // Only a non-null result gets a tree node.
            DataStorage.ServerInfo server = _dataStore.AddServer(host, username, password, authType);
            if (server != null)
            {
                _serverGroupNode.AddServer(server);
                _serverGroupNode.Expand();
            }
        }

        /// <summary>
        /// Builds one connection from a Connection element, with port 9090 and type "TCP" as
        /// defaults. If socket_port exists but is not an integer, TryParse writes 0, so the port
        /// becomes 0 rather than 9090.
        /// </summary>
        public void ParseConnection(XmlNode node, bool active)
        {
            string name = "";
            string serveraddress = null;
            string cameraname = "";
            string guid = null;
            string camurl = "";
            string transactname = "";
            string transactsource = null;
            string transactport = "";
            int socketport = 9090;
            string connectiontype = "TCP";

            XmlElement element = node as XmlElement;

            // GetAttribute returns an empty string when the name attribute is absent.
            name = element.GetAttribute("name");

            if (node["image_server_url"] != null)
                serveraddress = node["image_server_url"].InnerText;

            if (node["camera_name"] != null)
                cameraname = node["camera_name"].InnerText;

            if (node["camera_guid"] != null)
                guid = node["camera_guid"].InnerText;

            if (node["camera_url"] != null)
                camurl = node["camera_url"].InnerText;

            if (node["transact_name"] != null)
                transactname = node["transact_name"].InnerText;

            if (node["transact_source"] != null)
                transactsource = node["transact_source"].InnerText;

            if (node["transact_port"] != null)
                transactport = node["transact_port"].InnerText;

            if (node["socket_port"] != null)
                Int32.TryParse(node["socket_port"].InnerText, out socketport);

            if (node["socket_connection_type"] != null)
                connectiontype = node["socket_connection_type"].InnerText;

            // Each associated list is referenced only by name, in an EventInfo whose Listname is
            // the only field set.
            ArrayList pevents = new ArrayList();

            XmlNodeList eventlist = element.SelectNodes("associated_lists/list");
            foreach (XmlNode eventnode in eventlist)
            {
                DataStorage.EventInfo pevent = new DataStorage.EventInfo();
                XmlElement listelement = eventnode as XmlElement;
                pevent.Listname = listelement.GetAttribute("name");
                pevents.Add(pevent);
            }

            // The server is matched by address against servers already loaded, which is why
            // servers are parsed first.
            DataStorage.ServerInfo server = serveraddress == null ? null : DataStorage.GetInstance().FindServer(serveraddress);
            // A camera is created only when a GUID is present, so a name or URL without a GUID is
            // dropped; a transact source likewise needs transact_source.
            DataStorage.CameraInfo camera = guid == null ? null : new DataStorage.CameraInfo(cameraname, guid, camurl);
            DataStorage.TransactSourceInfo transactSource = transactsource == null ? null : new DataStorage.TransactSourceInfo(transactname, transactsource, transactport);
            DataStorage.ConnectionInfo connection = _dataStore.AddConnection(name, socketport, connectiontype, active, pevents, camera, server, transactSource);
            if (connection != null)
            {
                _connectionGroupNode.AddConnection(connection);
                _connectionGroupNode.Expand();
            }
        }

        /// <summary>
        /// Applies the same active flag to every element in the list.
        /// </summary>
        public void ParseConnectionList(XmlNodeList connectionList, bool active)
        {
            // Get the Connections setup
            foreach (XmlNode node in connectionList)
            {
                ParseConnection(node, active);
            }
        }

        /// <summary>
        /// Runs when the window closes and returns false to keep it open. It first offers to save
        /// unsaved changes (Yes saves, No discards, Cancel aborts). Then, if a restart is pending,
        /// it offers to restart or start the service. Cancel in either prompt returns false.
        /// </summary>
        public bool SaveAndRestart()
        {

            DialogResult result;
            if (_dataStore.Updated)
            {
                result = MessageBox.Show(Resources.SaveChangesDlgMsg,
                    Resources.SaveChangesDlgCaption,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    SaveConfigurationFile();
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }

            // Restart the driver service
            if (ServerNeedsRestart)
            {
                // The restart prompt appears only for Running or Stopped; for any other state it
                // is skipped and closing goes ahead.
                ServiceStatus status = ServiceControl.GetServiceStatus(ConfToolGlobals.ServiceName, 5);
                if (status == ServiceStatus.Running || status == ServiceStatus.Stopped)
                {
                    result = MessageBox.Show(Resources.RestartServiceDlgMsg,
                    Resources.RestartServiceDlgCaption,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        // A running service is restarted and a stopped one is started; either way
                        // the restart flag is cleared.
                        if (status == ServiceStatus.Running)
                        {
                            RestartServer();
                        }
                        else
                        {
                            StartServer();
                        }
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }                    
                }
            }

            return true;

        }

        /// <summary>
        /// Writes the store to disk and marks it clean. Every save raises the restart flag, even
        /// when the service is stopped.
        /// </summary>
        public void SaveConfigurationFile()
        {
            _dataStore.SaveXMLFile();
            _dataStore.Updated = false;
            UpdatedSinceLaunch = true;
            ServerNeedsRestart = true;
        }

        /// <summary>
        /// Sets the title to the application title, then "*" when there are unsaved changes, then
        /// the installation text, and enables the Save item and button to match. Without force it
        /// does nothing unless the store's flag differs from the cached one; for example, cached
        /// false and store true gives the "*" and enables saving.
        /// </summary>
        public void UpdateTitlebar(bool force)
        {
            if (_dataStore == null)
                return;
            if (_dataUpdated != _dataStore.Updated || force)
            {
                Text = ConfToolGlobals.AppTitle + (_dataStore.Updated ? "*" : "") + InstallationType.GetTitleText();
                DataUpdated = _dataStore.Updated;
                saveToolStripMenuItem.Enabled = _dataUpdated;
                saveToolStripButton.Enabled = _dataUpdated;
            }
        }

        // Method must be on the GUI thread. Call via Invoke!
        delegate void UpdateServiceStatusCallback(ServiceStatus status);

        /// <summary>
        /// Safe to call from any thread: calls from other threads re-enter through a synchronous
        /// Invoke. Before the window handle exists it does nothing, and during shutdown the
        /// ObjectDisposedException from Invoke is ignored.
        /// </summary>
        public void UpdateServiceStatus(ServiceStatus status)
        {
            if (IsHandleCreated)
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        UpdateServiceStatusCallback d = new UpdateServiceStatusCallback(UpdateServiceStatus);
                        this.Invoke(d, new object[] { status });
                    }
                    catch (ObjectDisposedException)
                    {

                    }
                }
                else
                {
                    switch (status)
                    {
                        case ServiceStatus.Running:
                            // A running service shows the needs-restart text and icon while the
                            // restart flag is set.
                            SetServiceStatus(ServerNeedsRestart ? Resources.ServerStatusNeedsRestart : Resources.ServerStatusRunning);
                            _serverStatus.Image = ServerNeedsRestart ? Resources.Server_Needs_Restart_16_n_p : Resources.Server_Running_16_n_p;
                            break;

                        case ServiceStatus.Stopped:
                            SetServiceStatus(Resources.ServerStatusStopped);
                            _serverStatus.Image = Resources.Server_Stopped_16_n_p;
                            break;

                        // Error is what the poller reports when querying the service throws, and
                        // it is shown as not installed.
                        case ServiceStatus.Error:
                            SetServiceStatus(Resources.ServerStatusNotInstalled);
                            _serverStatus.Image = Resources.Server_Offline_16_n_p;
                            break;

                        default:
                            SetServiceStatus(Resources.ServerStatusUnknown);
                            _serverStatus.Image = Resources.Server_Offline_16_n_p;
                            break;
                    }

                    // Start is enabled only when the service is stopped, and stop and restart only
                    // when it runs; in any other state all three are disabled.
                    startServiceToolStripMenuItem.Enabled = (status == ServiceStatus.Stopped);
                    stopServiceToolStripMenuItem.Enabled = (status == ServiceStatus.Running);
                    restartServiceToolStripMenuItem.Enabled = (status == ServiceStatus.Running);

                    startServerToolStripButton.Enabled = (status == ServiceStatus.Stopped);
                    stopServerToolStripButton.Enabled = (status == ServiceStatus.Running);
                    restartServerToolStripButton.Enabled = (status == ServiceStatus.Running);
                }
            }
        }

        private delegate void ServerReconnectDelegate();
        private delegate void ServerTimeoutDelegate();
        /// <summary>
        /// Runs connectMethod on a new thread and waits up to timeout seconds (10 waits 10000 ms).
        /// If the thread is still running, it is aborted and timeoutMethod is called when one is
        /// given. Returns whether the work finished in time.
        /// </summary>
        private bool InvokeAndWait(ServerReconnectDelegate connectMethod, ServerTimeoutDelegate timeoutMethod, int timeout)
        {
            Thread thread = new Thread(new ThreadStart(connectMethod));
            thread.Start();
            bool done = thread.Join(timeout * 1000);
            if (!done)
            {
                // Force the thread to terminate
                thread.Abort();
                if (timeoutMethod != null)
                    timeoutMethod();
            }

            return done;
        }


        /// <summary>
        /// Polls the service forever, with a fresh controller on each pass and a pause of 500 ms.
        /// Only Running and Stopped are reported, so during pending states the display keeps its
        /// last value. Any exception reports Error. The loop ends only when the thread is aborted.
        /// </summary>
        private void UpdateServiceStatusThread()
        {
            ServiceController service = null;

            while (true)
            {
                try
                {
                    // A new controller on each pass reads the current state rather than a cached
                    // one.
                    service = new ServiceController(ConfToolGlobals.ServiceName);

                    // The following does not throw any exception if the service is stopped or running
                    if (service != null)
                    {
                        ServiceControllerStatus crtServiceControllerStatus = service.Status;
                        if (crtServiceControllerStatus == ServiceControllerStatus.Running)
                        {
                            UpdateServiceStatus(ServiceStatus.Running);
                        }
                        else if (crtServiceControllerStatus == ServiceControllerStatus.Stopped)
                        {
                            UpdateServiceStatus(ServiceStatus.Stopped);
                        }
                    }
                }
                catch
                {
                    UpdateServiceStatus(ServiceStatus.Error);
                }
                finally
                {
                    // Closed in finally, so the controller is released on both the success path
                    // and the exception path.
                    if (service != null)
                        service.Close();
                }

                Thread.Sleep(500);
            }
        }

        private void StopServer()
        {
            ServiceControl.StopService(ConfToolGlobals.ServiceName);
        }

        /// <summary>
        /// Before starting the service, it searches the firewall settings in the registry for the
        /// driver executable's name. If the name is not found, it runs the driver with "--unblock".
        /// It then clears the restart flag and starts the service.
        /// </summary>
        private void StartServer()
        {
            // Check that driver has been unblocked by the local firewall
            bool blocked = false;
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters");

            foreach (string subkeyname in rkey.GetSubKeyNames())
            {
                if (subkeyname.Contains("Firewall"))
                {
                    RegistryKey firewall = rkey.OpenSubKey(subkeyname);
                    // Searches value names recursively; the first match stops the outer loop.
                    blocked = RegistrySearch(firewall, "xpahost.exe");
                    firewall.Close();
                    if (blocked)
                        break;
                }
            }
            rkey.Close();

            // "Block" the driver if it has not been blocked
            if (!blocked)
            {
                // The driver is looked for beside this executable first, then two directories up;
                // if neither copy exists, the unblock step is skipped.
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string driverPath = System.IO.Path.Combine(path, @"xpahost.exe");
                bool exists = System.IO.File.Exists(driverPath);
                if (!exists)
                {
                    // Try with AnalyticsSetup in development folder location
                    path = System.IO.Path.Combine(path, @"../../");
                    driverPath = System.IO.Path.Combine(path, @"xpahost.exe");
                    exists = System.IO.File.Exists(driverPath);
                }
                if (exists)
                {
                    // Launched without waiting, so the service start below does not wait for it to
                    // finish.
                    ProcessStartInfo info = new ProcessStartInfo(driverPath, "--unblock");
                    info.UseShellExecute = false;
                    info.CreateNoWindow = true;
                    Process.Start(info);
                }
            }

            // Cleared before the start request, so the status bar shows plain running once the
            // service is up.
            ServerNeedsRestart = false;
            ServiceControl.StartService(ConfToolGlobals.ServiceName);
        }

        private void RestartServer()
        {
            ServerNeedsRestart = false;
            ServiceControl.RestartService(ConfToolGlobals.ServiceName);
        }

        /// <summary>
        /// Depth-first search for a substring in value names only (value data is not checked),
        /// through all subkeys, returning at the first hit. Subkeys are disposed by using.
        /// </summary>
        private bool RegistrySearch(RegistryKey key, string substr)
        {

            foreach (string valuename in key.GetValueNames())
            {
                if (valuename.Contains(substr))
                    return true;
            }

            foreach (string subkeyname in key.GetSubKeyNames())
            {
                using (RegistryKey subkey = key.OpenSubKey(subkeyname))
                {
                    if (RegistrySearch(subkey, substr))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries the prefix, then prefix_1, prefix_2 and so on, until a name is not in names. With
        /// names {"X", "X_1"}, it returns "X_2". ArrayList.Contains compares strings exactly, so
        /// case matters.
        /// </summary>
        private string GetNewName(string prefix, ArrayList names, TreeNodeCollection nodes)
        {
            string baseName = prefix;
            string suffix = "";
            int counter = 1;

            while (true)
            {
                baseName = prefix + suffix;
                if (names.Contains(baseName) == false)
                    break;
                suffix = "_" + counter++;
            }
            return baseName;
        }

        /// <summary>
        /// Walks down nested container controls, such as user-control panels, to the innermost
        /// focused control; returns null when nothing is active.
        /// </summary>
        private System.Windows.Forms.Control GetActiveControl()
        {
            System.Windows.Forms.Control focusedControl = this.ActiveControl;
            while (focusedControl != null && focusedControl is ContainerControl)
            {
                focusedControl = ((ContainerControl)focusedControl).ActiveControl;
            }
            return focusedControl;
        }

        private void SetServiceStatus(string status)
        {
            _serverStatus.Text = "Server: " + status;
        }

        /// <summary>
        /// Lets the panel of the node being left finish its work before selection moves; selection
        /// is never cancelled here.
        /// </summary>
        private void _setupViewer_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Call Panel Leave for the node being left
            if (this._setupViewer.SelectedNode as ConfTreeNode != null)
                (this._setupViewer.SelectedNode as ConfTreeNode).Contents.PanelLeave();
        }

        /// <summary>
        /// Swaps the right-hand panel for the newly selected node's panel, loading its data first.
        /// A node that is not a ConfTreeNode leaves the panel untouched; a node without contents
        /// leaves it empty.
        /// </summary>
        private void _setupViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node is ConfTreeNode)
            {
                ConfTreeNode node = (ConfTreeNode)e.Node;

                _splitContainer.Panel2.Controls.Clear();

                if (node.Contents != null)
                {
                    node.Contents.UpdateUserData();
                    _splitContainer.Panel2.Controls.Add(node.Contents);
                    // Focus goes back to the tree so keyboard navigation keeps working after the
                    // panel is added.
                    _setupViewer.Focus();
                }
            }
        }

       

        /// <summary>
        /// Right-clicking a node selects it only if Validate succeeds on the focused editor;
        /// otherwise selection stays where it is. Left clicks are left to the tree's own handling.
        /// </summary>
        private void _setupViewer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TreeNode clickNode = _setupViewer.GetNodeAt(e.X, e.Y);
            if (clickNode != null)
            {
                // Select node on right click, but only if editing does not fail.
                // That means that the user has to click again on the node to right click it.
                if (e.Button == System.Windows.Forms.MouseButtons.Right && this.Validate())
                {
                    this._setupViewer.SelectedNode = clickNode;
                }
            }
        }
        /// <summary>
        /// Re-reads the display name of each connection node whose Tag is a GenericConnection;
        /// nodes with other tags keep their text.
        /// </summary>
        private void _renameConnectionNodes_Click(object sender, EventArgs e)
        {
            // Find connection nodes
            for (TreeNode node = this._connectionGroupNode.FirstNode; node != null; node = node.NextNode)
            {
                if (node.Tag is GenericConnection)
                {
                    // Update node name
                    node.Text = ((GenericConnection)node.Tag).ConnectionDisplayName;
                }
            }
        }

        public void _validateLicense_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaves alone a close that another handler already cancelled; otherwise a false result
        /// from SaveAndRestart cancels it.
        /// </summary>
        private void AnalyticsConf_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel && !SaveAndRestart())
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Stops the foreground polling thread, which would otherwise keep the process running.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _serviceUpdateThread.Abort();
        }

        /// <summary>
        /// Validate first, so the focused editor commits or rejects its value. The list check only
        /// warns and never blocks. The selected panel is then written into the store before the
        /// store is written to disk.
        /// </summary>
        private void FileSave_Click(object sender, System.EventArgs e)
        {
            if (!this.Validate())
                return;

            CheckIpList();
            SaveCurrentNode();
            SaveConfigurationFile();
        }

        /// <summary>
        /// Runs only when at least one list exists, and shows one warning for each connection with
        /// no list; three such connections give three message boxes.
        /// </summary>
        private void CheckIpList()
        {
            if (DataStorage.GetInstance().Lists.Count <= 0)
                return;
            foreach( ConfTreeNode node in this._connectionGroupNode.Nodes)
            {
                // Assumes every child of the connection group holds GenericConnection contents.
                GenericConnection connection = (GenericConnection)node.Contents;
                if(connection.ConnectionInfo.IpLists.Count <= 0)
                {
                    MessageBox.Show(Resources.ConnectionIpListWarning, Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Pushes the values in the selected panel into the store; does nothing when no node is
        /// selected.
        /// </summary>
        private void SaveCurrentNode()
        {
            ConfTreeNode node = (ConfTreeNode)this.TreeView.SelectedNode;
            if (node != null)            
                node.Contents.SaveData();            
        }

        private void FileExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only text boxes support undo here; other controls ignore the command.
        /// </summary>
        private void EditUndo_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl != null && focusedControl is System.Windows.Forms.TextBox)
            {
                ((System.Windows.Forms.TextBox)focusedControl).Undo();
            }
        }

        private void EditRedo_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl != null && focusedControl is System.Windows.Forms.TextBox)
            {
                ((System.Windows.Forms.TextBox)focusedControl).Undo();
            }
        }

        /// <summary>
        /// Cut, copy and paste are sent as window messages, so any focused native control that
        /// handles them responds, not only text boxes.
        /// </summary>
        private void EditCut_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl != null)
            {
                Win32SDK.SendMessage(focusedControl.Handle, Win32SDK.WM_CUT, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void EditCopy_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl != null)
            {
                Win32SDK.SendMessage(focusedControl.Handle, Win32SDK.WM_COPY, IntPtr.Zero, IntPtr.Zero);
            }

        }

        private void EditPaste_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl != null)
            {
                Win32SDK.SendMessage(focusedControl.Handle, Win32SDK.WM_PASTE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// When the tree has focus and the selected node can be deleted, asks for confirmation,
        /// checks SafeToDelete, and removes the node. Afterwards a Delete key press is forwarded to
        /// the focused control in every case, so a focused text box deletes text as usual.
        /// </summary>
        public void EditDelete_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl is ConfTreeView)
            {
                ConfTreeNode selNode = (ConfTreeNode)((ConfTreeView)focusedControl).SelectedNode;

                if (selNode.IsDeleteable)
                {
                    if (MessageBox.Show(string.Format(Resources.ConfirmDelete, selNode.Text),
                                          Resources.ConfirmDeleteCaption,
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (selNode.SafeToDelete())
                        {
                            _splitContainer.Panel2.Controls.Clear();    // Remove the right panel with the setup
                            selNode.Delete();
                        }
                    }
                }
            }
            if (focusedControl != null)
            {
                Win32SDK.SendMessage(focusedControl.Handle, Win32SDK.WM_KEYDOWN, Win32SDK.VK_DELETE, 0);
            }
        }

        /// <summary>
        /// Only text boxes support select-all here.
        /// </summary>
        private void EditSelectAll_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control focusedControl = GetActiveControl();
            if (focusedControl != null && focusedControl is System.Windows.Forms.TextBox)
            {
                ((System.Windows.Forms.TextBox)focusedControl).SelectAll();
            }
        }

        /// <summary>
        /// Forces the title update, because the reconnect may change the store's state.
        /// </summary>
        public void ConfigurationRefresh_Click(object sender, System.EventArgs e)
        {
            RefreshConnections(true);
            UpdateTitlebar(true);
        }

        /// <summary>
        /// Adds a server named after the default address, with a suffix when that is taken, with
        /// empty credentials and Basic authentication. Selecting the node raises AfterSelect, which
        /// puts its panel on screen before it gets focus.
        /// </summary>
        public void ConfigurationAddServer_Click(object sender, System.EventArgs e)
        {
            if (!this.Validate())
                return;

            ArrayList existingNames = new ArrayList();
            foreach (DataStorage.ServerInfo server in DataStorage.GetInstance().Servers)
            {
                existingNames.Add(server.Host);
            }
            string newName = GetNewName(ConfToolGlobals.DefaultServerAdress, existingNames, _serverGroupNode.Nodes);

            DataStorage.ServerInfo info = DataStorage.GetInstance().AddServer(newName, "", "", VideoOS.Sdk.SystemInformation.AuthenticationType.Basic);
            ServerTreeNode newNode = _serverGroupNode.AddServer(info);

            newNode.EnsureVisible();
            TreeView.SelectedNode = newNode;
            newNode.Contents.Focus();
        }

        public void ConfigurationAddConnection_Click(object sender, System.EventArgs e)
        {
            if (!this.Validate())
                return;

            // Blocks once the active count reaches the limit: with 4 allowed, 4 active is refused
            // and 3 active may add one more.
            if (DataStorage.GetInstance().GetActiveConnectionCount() > DataStorage.GetInstance().AllowedConnections - 1)
            {
                MessageBox.Show(Resources.NumberOfConnections,
                    Resources.NumberOfConnectionsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            ArrayList existingNames = new ArrayList();
            string protocol = "TCP";
            int port = 9090;
            // The new connection takes its protocol and port from the last existing connection, or
            // "TCP" and 9090 when there are none.
            foreach (DataStorage.ConnectionInfo connection in DataStorage.GetInstance().Connections)
            {
                existingNames.Add(connection.Name);
                protocol = connection.Protocol;
                port = connection.Port;
            }
            string newName = GetNewName(Resources.UntitledConnection, existingNames, _connectionGroupNode.Nodes);

            // Created active, with no lists, camera, server or transact source.
            DataStorage.ConnectionInfo info = DataStorage.GetInstance().AddConnection(newName, port, protocol, true, new ArrayList(), null, null, null);

            ConnectionTreeNode node = _connectionGroupNode.AddConnection(info);
            node.EnsureVisible();
            TreeView.SelectedNode = node;
            node.Contents.Focus();

        }

        public void ConfigurationAddList_Click(object sender, System.EventArgs e)
        {
            if (!this.Validate())
                return;

            ArrayList existingNames = new ArrayList();

            foreach (DataStorage.ListInfo list in DataStorage.GetInstance().Lists)
            {
                existingNames.Add(list.Name);
            }
            string newName = GetNewName(Resources.UntitledList, existingNames, _listGroupNode.Nodes);

            // New lists start with an empty description, priority "1" and no addresses.
            DataStorage.ListInfo info = DataStorage.GetInstance().AddList(newName, "", "1", new ArrayList());

            ListTreeNode newNode = _listGroupNode.AddList(info);
            newNode.EnsureVisible();
            TreeView.SelectedNode = newNode;
            newNode.Contents.Focus();
        }

        /// <summary>
        /// Starts the service unless it already runs. The strip is refreshed by hand because the UI
        /// thread does not repaint until the handler returns; the poller later replaces the interim
        /// text.
        /// </summary>
        private void ToolsStartService_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ServiceStatus status = ServiceControl.GetServiceStatus(ConfToolGlobals.ServiceName, 5);
            if (status != ServiceStatus.Running)
            {
                _serverStatus.Image = Resources.Server_Indeterminate_16_n_p;
                SetServiceStatus(Resources.ServerStatusStarting);
                _statusStrip.Refresh();
                StartServer();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Stops the service only when it runs; otherwise nothing changes.
        /// </summary>
        private void ToolsStopService_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ServiceStatus status = ServiceControl.GetServiceStatus(ConfToolGlobals.ServiceName, 5);
            if (status == ServiceStatus.Running)
            {
                _serverStatus.Image = Resources.Server_Indeterminate_16_n_p;
                SetServiceStatus(Resources.ServerStatusStopping);
                _statusStrip.Refresh();
                StopServer();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A running service is restarted; any other state goes through StartServer, including its
        /// firewall check.
        /// </summary>
        private void ToolsRestartService_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ServiceStatus status = ServiceControl.GetServiceStatus(ConfToolGlobals.ServiceName, 5);

            _serverStatus.Image = Resources.Server_Indeterminate_16_n_p;
            SetServiceStatus(Resources.ServerStatusRestarting);

            if (status == ServiceStatus.Running)
            {
                _serverStatus.Image = Resources.Server_Indeterminate_16_n_p;
                SetServiceStatus(Resources.ServerStatusRestarting);
                _statusStrip.Refresh();
                RestartServer();
            }
            else
            {
                StartServer();
            }


            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Validates and saves pending changes, then opens the test dialog for the selected
        /// connection. Any other selection, or no selection, shows a warning instead. The selected
        /// node is read before Validate runs.
        /// </summary>
        public void ToolsTestConnectionSettings_Click(object sender, EventArgs e)
        {
            ConfTreeNode node = (ConfTreeNode)this.TreeView.SelectedNode;

            if (!this.Validate())
                return;

            if (_dataStore.Updated)
            {
                SaveConfigurationFile();
            }

            if (node is ConnectionTreeNode)
            {
                GenericConnection connection = (GenericConnection)node.Contents;

                if (connection != null)
                {
                    TestConnectionDialog testConnForm = new TestConnectionDialog(connection.ConnectionInfo);
                    testConnForm.ShowDialog();
                    return;
                }
            }

            // Else show message box
            MessageBox.Show(Resources.NoConnectionSelected, "Test", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Opens the help file's search page; Contents opens it at its default page.
        /// </summary>
        private void HelpSearch_Click(object sender, System.EventArgs e)
        {
            Help.ShowHelp(this, ConfToolGlobals.HelpFile, HelpNavigator.Find, "");
        }

        private void HelpContents_Click(object sender, System.EventArgs e)
        {
            Help.ShowHelp(this, ConfToolGlobals.HelpFile);
        }

        private void HelpAbout_Click(object sender, System.EventArgs e)
        {
            DialogAbout aboutDialog = new DialogAbout();
            aboutDialog.ShowDialog(this);
        }

        /// <summary>
        /// Marks a restart as needed only while the service is running.
        /// </summary>
        private void Connections_IntradaUpdatedEvent()
        {
            if (VideoOS.Analytics.Config.ServiceControl.GetServiceStatus(ConfToolGlobals.ServiceName, 5) == VideoOS.Analytics.Config.ServiceStatus.Running)
            {
                ServerNeedsRestart = true;
            }
        }

        /// <summary>
        /// Passes the license key change on to the connection group node.
        /// </summary>
        private void LicenseCheck_CLKChangedEvent()
        {
            _connectionGroupNode.CLKChanged();
        }

        /// <summary>
        /// Launches the mapping tool from beside this executable. If that fails with a
        /// Win32Exception, such as a missing file, it tries two directories up with a different
        /// plugin argument. Any other failure, including one in the second attempt, shows its
        /// message.
        /// </summary>
        private void eventMapToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    string toolPath = System.IO.Path.Combine(path, @"EventMappingTool.exe");
                    ProcessStartInfo info = new ProcessStartInfo(toolPath, "GenericPlugin.dll");
                    info.UseShellExecute = false;
                    info.WorkingDirectory = path;
                    Process.Start(info);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    path = System.IO.Path.Combine(path, @"..\..\");  // Try development directory
                    string toolPath = System.IO.Path.Combine(path, @"EventMappingTool.exe");
                    ProcessStartInfo info = new ProcessStartInfo(toolPath, "\"plugin\\Generic VA\\GenericPlugin.dll\"");
                    info.UseShellExecute = false;
                    info.WorkingDirectory = path;
                    Process.Start(info);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens in Notepad the first Generic*.log in the configuration's Logs folder, after
        /// sorting by CompareFileByDate; does nothing when there are none.
        /// </summary>
        private void driverLogToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string configurationPath = ConfToolGlobals.ConfigurationPath;

            configurationPath = Path.Combine(configurationPath, "Logs");
            string[] list = null;
            if (Directory.Exists(configurationPath))
            {
                list = Directory.GetFiles(configurationPath, "Generic*.log");
            }
            if (list != null && list.Length > 0)
            {
                IComparer comparator = new CompareFileByDate();
                Array.Sort(list, comparator);
                string filePath = list[0];
                ProcessStartInfo info = new ProcessStartInfo("notepad.exe", filePath);
                info.UseShellExecute = false;
                info.WorkingDirectory = configurationPath;
                Process.Start(info);
            }
        }

        /// <summary>
        /// Looks for AnalyticsServer*.log in the server's Logs folder, then in a Logs folder three
        /// levels above it. The first file after the date sort is opened in Notepad, with its
        /// working directory set to the folder tried last.
        /// </summary>
        private void serverLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string serverPath = ConfToolGlobals.ServerConfigurationPath;

            serverPath = Path.Combine(serverPath, "Logs");
            string[] list = null;
            if (Directory.Exists(serverPath))
            {
                list = Directory.GetFiles(serverPath, "AnalyticsServer*.log");
            }
            if (list == null || list.Length == 0)
            {
                serverPath = Path.Combine(serverPath, "../../../Logs");
                if (Directory.Exists(serverPath))
                {
                    list = Directory.GetFiles(serverPath, "AnalyticsServer*.log");
                }
            }
            if (list != null && list.Length > 0)
            {
                IComparer comparator = new CompareFileByDate();
                Array.Sort(list, comparator);
                string filePath = list[0];
                ProcessStartInfo info = new ProcessStartInfo("notepad.exe", filePath);
                info.UseShellExecute = false;
                info.WorkingDirectory = serverPath;
                Process.Start(info);
            }
        }
    }
}
