/*
 * Keeps a single in-memory copy of the analytics configuration (video servers, socket connections,
 * positive lists and license values) and writes it out as one XML settings file. Callers get the
 * shared instance from GetInstance, then add, find, edit and remove servers, connections and lists
 * by name. Each property setter on the nested types raises the shared Updated flag, so the
 * instance can tell whether anything changed since it was created. ServerInfo wraps a live
 * SystemInfo connection: it caches the server's cameras and the Transact sources read from a
 * Transact admin web service, and discards both caches whenever the connection settings change.
 * SaveXMLFile walks the servers, connections and lists in a fixed order and writes them as nested
 * elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using VideoOS.SDK;
using VideoOS.Sdk.SystemInformation;

using System.Windows.Forms;
using GenericAdmin.Configuration.Properties;

namespace GenericAdmin
{
    public class DataStorage
    {
        #region Type

        /// <summary>
        /// Names one positive list that a connection uses; ConnectionInfo.IpLists holds these, and
        /// WriteConnection writes each Listname as a list element under associated_lists.
        /// </summary>
        public class EventInfo
        {
            #region Private Fields

            private string _listname;

            #endregion Private Fields

            #region Public Constructors

            public EventInfo()
            { }

            #endregion Public Constructors

            #region Public Properties

            public string Listname
            {
                get
                {
                    return _listname;
                }
                set
                {
                    _listname = value;
                }
            }

            #endregion Public Properties
        }

        /// <summary>
        /// One entry of a positive list: an object name plus an optional timestamp and its type,
        /// written by SaveXMLFile as an ip element. Unlike the other nested types, its setters do
        /// not raise the Updated flag.
        /// </summary>
        public class IpInfo
        {
            #region Private Fields

            private string _nowTimeStamp;
            private string _nowTimeStampType;
            private string _objectName;
            private string _objectType;

            #endregion Private Fields

            #region Public Constructors

            public IpInfo(string objectname, string objecttype, string nowtimestamp, string nowtimestamptype)
            {
                ObjectName = objectname;
                // ObjectType is always the fixed value "equals" after construction; SaveXMLFile
                // writes it as the type attribute of object_name.
                ObjectType = "equals";
                NowTimeStamp = nowtimestamp;
                NowTimeStampType = nowtimestamptype;
            }

            #endregion Public Constructors

            #region Public Properties

            public string NowTimeStamp
            {
                get
                {
                    return _nowTimeStamp;
                }
                set
                {
                    _nowTimeStamp = value;
                }
            }

            public string NowTimeStampType
            {
                get
                {
                    return _nowTimeStampType;
                }
                set
                {
                    _nowTimeStampType = value;
                }
            }

            public string ObjectName
            {
                get
                {
                    return _objectName;
                }
                set
                {
                    _objectName = value;
                }
            }

            public string ObjectType
            {
                get
                {
                    return _objectType;
                }
                set
                {
                    _objectType = value;
                }
            }

            #endregion Public Properties
        }

        /// <summary>
        /// A named positive list of IpInfo entries with a description and a priority. Every setter
        /// raises the shared Updated flag, so creating a ListInfo through the constructor also
        /// marks the storage as changed.
        /// </summary>
        public class ListInfo
        {
            #region Private Fields

            private string _color;
            private string _description;
            private string _font;
            private string _name;
            private string _priority;

            /// <summary>
            /// Starts as an empty list, but the constructor replaces it with whatever list the
            /// caller passes, which may be null.
            /// </summary>
            private ArrayList _ips = new ArrayList();

            #endregion Private Fields

            #region Public Constructors

            /// <summary>
            /// Description and Priority are stored as given; Color and Font stay null until they
            /// are set.
            /// </summary>
            public ListInfo(string name, string description, string priority, ArrayList ipitems)
            {
                Name = name;
                Description = description;
                Ips = ipitems;
                Priority = priority;
            }

            #endregion Public Constructors

            #region Public Properties

            public string Color
            {
                get { return _color; }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _color = value;
                }
            }

            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _description = value;
                }
            }

            public string Font
            {
                get { return _font; }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _font = value;
                }
            }

            public ArrayList Ips
            {
                get
                {
                    return _ips;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _ips = value;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _name = value;
                }
            }

            public string Priority
            {
                get
                {
                    return _priority;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _priority = value;
                }
            }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Name and Description are compared by value, but Ips is compared by reference. A
            /// different ArrayList holding the same items therefore counts as a change, and
            /// EditList will overwrite the list and set Updated.
            /// </summary>
            public bool Equals(string name, string description, ArrayList ipitems)
            {
                // ok compare names
                if ((Name == name) && (Description == description) && (Ips == ipitems))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Linear scan for the first IpInfo whose ObjectName matches exactly, case-sensitively;
            /// returns null when none matches. Every element of Ips must be an IpInfo, or the
            /// foreach cast throws.
            /// </summary>
            public DataStorage.IpInfo FindItem(string name)
            {
                foreach (DataStorage.IpInfo sourceInfo in Ips)
                {
                    if (sourceInfo.ObjectName == name)
                    {
                        return sourceInfo;
                    }
                }

                return null;
            }

            /// <summary>
            /// When no item matches, FindItem returns null and Remove finds nothing to remove. This
            /// method does not raise the Updated flag.
            /// </summary>
            public void RemoveListItem(string name)
            {
                Ips.Remove(FindItem(name));
            }

            public override string ToString()
            {
                return Name;
            }

            #endregion Public Methods
        }

        /// <summary>
        /// A camera chosen from a server's camera list. CameraInfos builds these with an empty Url,
        /// and WriteConnection writes Id, Name and Url as camera_guid, camera_name and camera_url.
        /// </summary>
        public class CameraInfo
        {
            #region Public Constructors

            public CameraInfo(string name, string id, string url)
            {
                _name = name;
                _id = id;
                _url = url;
                // Every camera starts out with an editable URL.
                UrlEditable = true;
            }

            #endregion Public Constructors

            #region Public Properties

            public string Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _id = value;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _name = value;
                }
            }

            public string Url
            {
                get
                {
                    return _url;
                }
                set
                {
                    _url = value;
                }
            }

            public bool UrlEditable { get; set; }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Two cameras are equal when Name, Id and Url all match as strings; UrlEditable is not
            /// compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                CameraInfo other = obj as CameraInfo;
                if (other == null)
                    return false;
                return Name == other.Name && Id == other.Id && Url == other.Url;
            }

            public override string ToString()
            {
                return Name;
            }

            #endregion Public Methods

            #region Private Fields

            private string _name;
            private string _id;
            private string _url;

            #endregion Private Fields
        }

        /// <summary>
        /// Signals a failure while reading Transact sources or the Transact port. Callers such as
        /// the TransactSources getter and ConnectAndUpdate catch it so that one unreachable server
        /// does not stop other work.
        /// </summary>
        public class TransactSourceException : Exception
        {
            #region Public Constructors

            public TransactSourceException(string message)
                : base(message)
            {
            }

            #endregion Public Constructors
        }

        /// <summary>
        /// One video server entry together with its live SystemInfo connection. Changing Host,
        /// User, Password or Authentication calls ResetConnection before the new value is stored,
        /// which invalidates the connection and drops the cached cameras and Transact sources.
        /// Connect must then be called again before IsConnected can report true.
        /// </summary>
        public class ServerInfo
        {
            #region Public Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="ServerInfo" /> class.
            /// </summary>
            /// <param name="server">The server URI without the ".../System" path.</param>
            /// <param name="user">The user name.</param>
            /// <param name="password">The user password.</param>
            /// <param name="authentication">The authentication type.</param>
            public ServerInfo(string server, string user, string password, AuthenticationType authentication)
            {
                // Host and user are trimmed, so " srv " and "srv" are the same server for
                // FindServer. The password is kept exactly as given.
                _host = server.Trim();
                _user = user.Trim();
                _password = password;
                _authentication = authentication;
            }

            #endregion Public Constructors

            #region Public Properties

            public AuthenticationType Authentication
            {
                get
                {
                    return _authentication;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    ResetConnection();
                    _authentication = value;
                }
            }

            /// <summary>
            /// On first access the camera list is filled from the connected SystemInfo, one
            /// CameraInfo per camera with an empty Url. If the server is not connected at that
            /// moment, the empty list is cached and returned until ResetConnection sets the field
            /// back to null.
            /// </summary>
            public List<CameraInfo> CameraInfos
            {
                get
                {
                    if (_cameraInfos == null)
                    {
                        _cameraInfos = new List<CameraInfo>();
                        lock (_cameraInfos)
                        {
                            // IsConnected reads _systemInfo, so a connection that failed leaves
                            // the list empty instead of throwing.
                            if (IsConnected)
                            {
                                foreach (Camera camera in _systemInfo.Cameras)
                                {
                                    _cameraInfos.Add(new CameraInfo(camera.Name, camera.Id, ""));
                                }
                            }
                        }

                        return _cameraInfos;
                    }
                    else
                    {
                        lock (_cameraInfos)
                        {
                            return _cameraInfos;
                        }
                    }
                }
            }

            public string Host
            {
                get
                {
                    return _host;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    ResetConnection();
                    _host = value.Trim();
                }
            }

            /// <summary>
            /// Passes through the current SystemInfo's own state; Connect replaces that object, so
            /// the answer always refers to the latest connect attempt.
            /// </summary>
            public bool IsConnected
            {
                get
                {
                    return _systemInfo.IsConnected;
                }
            }

            public string Password
            {
                get
                {
                    return _password;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    ResetConnection();
                    _password = value;
                }
            }

            /// <summary>
            /// On first access, this tries to load the sources and ignores a
            /// TransactSourceException. UpdateTransactSources creates and clears the list before it
            /// can throw, so a failed load returns an empty list rather than null.
            /// </summary>
            public List<TransactSourceInfo> TransactSources
            {
                get
                {
                    if (_transactSources == null)
                    {
                        try
                        {
                            UpdateTransactSources();
                        }
                        catch (TransactSourceException)
                        {
                            // Ignore exception if we cannot connect to a server, we might still have other established connections.
                        }
                        return _transactSources;
                    }
                    else
                    {
                        lock (_transactSources)
                        {
                            return _transactSources;
                        }
                    }
                }
            }

            /// <summary>
            /// Exposes the live SDK object; GetCamera on ConnectionInfo reads its Cameras to
            /// resolve a stored camera id.
            /// </summary>
            public SystemInfo SystemInfo
            {
                get
                {
                    return _systemInfo;
                }
            }

            public string User
            {
                get
                {
                    return _user;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    ResetConnection();
                    _user = value.Trim();
                }
            }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// The old SystemInfo is locked while ResetConnection invalidates it. A new SystemInfo
            /// then replaces it and is locked for the connect call. Any exception from Connect is
            /// swallowed, so after a failure IsConnected simply stays false and callers must check
            /// it.
            /// </summary>
            public void Connect()
            {
                // Make sure we do not try to connect while updating other information.
                lock (_systemInfo)
                {
                    ResetConnection();
                    _systemInfo = new SystemInfo();
                    lock (_systemInfo)
                    {
                        try
                        {
                            _systemInfo.Connect(_host, _user, _password, _authentication);
                        }
                        catch (Exception)
                        {
                            // Consume all exceptions, server is just set to disconnected by the SystemInfo object.
                        }
                    }
                }
            }

            /// <summary>
            /// Connects first, because UpdateTransactSources needs a connected SystemInfo and
            /// throws otherwise. Transact failures are dropped here, so a server can be connected
            /// while its source list is empty.
            /// </summary>
            public void ConnectAndUpdate()
            {
                Connect();
                try
                {
                    UpdateTransactSources();
                }
                catch (TransactSourceException)
                {
                    // Do not fail on transact sources.
                }
            }

            /// <summary>
            /// A disconnected server shows as "host - [not connected text]", using the
            /// ServerNotConnected resource; a connected one shows only its host.
            /// </summary>
            public override string ToString()
            {
                if (!IsConnected)
                {
                    return string.Format("{0} - [{1}]", Host, Resources.ServerNotConnected);
                }
                return Host;
            }

            public void UpdateTransactSources()
            {
                if (_transactSources == null)
                {
                    _transactSources = new List<TransactSourceInfo>();
                }

                lock (_transactSources)
                {
                    _transactSources.Clear();

                    // Checked after the clear, so a disconnected server ends with an empty list
                    // and a TransactSourceException.
                    if (IsConnected == false)
                    {
                        throw new TransactSourceException(Resources.ServerConnectionFailed);
                    }

                    string port = "";
                    TransactAdminWebServiceClient client = null;
                    try
                    {
                        port = GetTransactPort(_systemInfo);

                        Uri host = new Uri(_systemInfo.Url);
                        string url = "http://" + host.Host + ((!string.IsNullOrEmpty(port)) ? ":" + port : "") + "/Admin"; // Default if no configuration detected.
                        System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(url);
                        System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                        // Raises the WCF reply size limit to 2 MiB (2 × 1024 × 1024 bytes) so that
                        // large provider or source lists can be received.
                        binding.MaxReceivedMessageSize = 2097152;
                        client = new TransactAdminWebServiceClient(binding, endpoint);
                        // Every later service call gets the Base64 MD5 digest of the id returned
                        // by GetId, not the raw id.
                        string id = EncryptTransactID(client.GetId().ToString());

                        var providers = client.GetProviders(id);

                        foreach (var provider in providers)
                        {
                            if (provider.Name.Equals("Analytics Transact provider", StringComparison.OrdinalIgnoreCase))
                            {
                                var sources = client.GetSourcesForProvider(id, provider.Id);

                                foreach (var source in sources)
                                {
                                    var configuration = client.GetConfiguration(id, source.Id);

                                    if (configuration.Id == Guid.Empty)
                                        continue;

                                    // Stays empty when the configuration has no PortNumber
                                    // property; the first PortNumber found wins.
                                    var targetPort = "";
                                    var properties = client.GetPropertiesForConfiguration(id, provider.Id, configuration.Id);
                                    foreach (var property in properties)
                                    {
                                        if (property.Key == "PortNumber")
                                        {
                                            targetPort = property.Value;
                                            break;
                                        }
                                    }

                                    _transactSources.Add(new TransactSourceInfo(source.Name, source.Id.ToString(), targetPort));
                                }
                            }
                        }
                        // Close is reached only on success. Any exception, including one raised by
                        // GetTransactPort, goes to the catch, which aborts the client if it exists
                        // and throws a TransactSourceException. That exception carries the
                        // original message plus the TransactErrorMessage resource formatted with
                        // the port found so far, which may be empty.
                        client.Close();
                    }
                    catch (Exception e)
                    {
                        if (client != null)
                            client.Abort();
                        throw new TransactSourceException(e.Message + "\n\n" + String.Format(Resources.TransactErrorMessage, port));
                    }
                }
            }

            /// <summary>
            /// Marks the current SystemInfo as invalidated and sets both caches to null, so the
            /// next CameraInfos or TransactSources access rebuilds them. It does not disconnect or
            /// replace the SystemInfo; only Connect does that.
            /// </summary>
            public void ResetConnection()
            {
                lock (_systemInfo)
                {
                    _systemInfo.Invalidated = true;
                }

                if (_cameraInfos != null)
                {
                    lock (_cameraInfos)
                    {
                        _cameraInfos = null;
                    }
                }

                if (_transactSources != null)
                {
                    lock (_transactSources)
                    {
                        _transactSources = null;
                    }
                }
            }

            #endregion Public Methods

            #region Private Methods

            /// <summary>
            /// Hashes the UTF-8 bytes of the id with MD5 and returns the 16-byte digest as a
            /// 24-character Base64 string.
            /// </summary>
            private string EncryptTransactID(string id)
            {
                MD5CryptoServiceProvider crypt = new MD5CryptoServiceProvider();
                byte[] idBytes = Encoding.UTF8.GetBytes(id);
                byte[] hash = crypt.ComputeHash(idBytes);
                crypt.Clear();
                return Convert.ToBase64String(hash);
            }

            /// <summary>
            /// Finds the Transact plugin's port in the server's configuration, read under a lock on
            /// the SystemInfo. For a corporate management server it searches the plugin
            /// configurations in the system info XML. For a mobile server it parses each license
            /// whose data mentions the Transact plugin. The first connection element found supplies
            /// the port. Any other server type, or no match, ends in a TransactSourceException.
            /// </summary>
            private string GetTransactPort(SystemInfo systemInfo)
            {
                lock (systemInfo)
                {
                    if (systemInfo.ServerType == ServerTypes.CorporateManagementServer)
                    {
                        // A null document means the server did not return its configuration, which
                        // is reported with the same message as a failed connection.
                        XmlDocument systemConfiguration = (XmlDocument)systemInfo.GetSystemInfoXml();
                        if (systemConfiguration == null)
                        {
                            throw new TransactSourceException(Resources.ServerConnectionFailed);
                        }

                        foreach (XmlNode pluginNode in systemConfiguration.SelectNodes("/methodresponse/*/pluginconfigurations/pluginconfiguration"))
                        {
                            XmlAttribute pluginAttribute = pluginNode.Attributes["plugin"];
                            if (pluginAttribute != null && pluginAttribute.Value.Equals("VideoOS.RemoteClient.Plugin.Transact\\TransactPlugin"))
                            {
                                XmlNode connectionNode = pluginNode.SelectSingleNode("transactplugin/connections/connection");
                                if (connectionNode != null)
                                {
                                    // A connection element without a port attribute makes this
                                    // dereference fail; UpdateTransactSources catches that and
                                    // wraps it.
                                    return connectionNode.Attributes["port"].Value;
                                }
                            }
                        }
                    }
                    else if (systemInfo.ServerType == ServerTypes.MobileServer)
                    {
                        var systemConfiguration = systemInfo.ConfigurationInfo;
                        if (systemConfiguration == null)
                        {
                            throw new TransactSourceException(Resources.ServerConnectionFailed);
                        }

                        foreach (var license in systemConfiguration.Licenses)
                        {
                            // A plain substring test picks candidate licenses; only those are
                            // parsed as XML, and their connection element is looked up from the
                            // pluginconfiguration root.
                            if (license.Data.Contains("VideoOS.RemoteClient.Plugin.Transact\\TransactPlugin"))
                            {
                                var licenseDoc = new XmlDocument();
                                licenseDoc.LoadXml(license.Data);
                                var connectionNode = licenseDoc.SelectSingleNode("pluginconfiguration/transactplugin/connections/connection");
                                if (connectionNode != null)
                                {
                                    return connectionNode.Attributes["port"].Value;
                                }
                            }
                        }
                    }
                }

                throw new TransactSourceException(Resources.TestTransactionProviderNoPluginInfo);
            }

            #endregion Private Methods

            #region Private Fields

            private string _host;
            private string _password;
            private AuthenticationType _authentication;
            private List<CameraInfo> _cameraInfos;
            private List<TransactSourceInfo> _transactSources;
            private string _user;
            /// <summary>
            /// Created up front so the locks in Connect and ResetConnection and the IsConnected
            /// check always have an object, even before the first connect.
            /// </summary>
            private SystemInfo _systemInfo = new SystemInfo();

            #endregion Private Fields
        }

        /// <summary>
        /// One Transact source from the admin service: its name, its id as a string, and the
        /// PortNumber value found for its configuration (empty if none). WriteConnection writes
        /// these as transact_name, transact_source and transact_port.
        /// </summary>
        public class TransactSourceInfo
        {
            #region Public Constructors

            public TransactSourceInfo(string name, string id, string port)
            {
                Name = name;
                Id = id;
                Port = port;
            }

            #endregion Public Constructors

            #region Public Properties

            public string Name { get; set; }

            public string Id { get; set; }

            public string Port { get; set; }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Equal when Name, Id and Port all match as strings.
            /// </summary>
            public override bool Equals(object obj)
            {
                TransactSourceInfo other = obj as TransactSourceInfo;
                if (other == null)
                    return false;
                return Name == other.Name && Id == other.Id && Port == other.Port;
            }

            public override string ToString()
            {
                return Name;
            }

            #endregion Public Methods
        }

        /// <summary>
        /// One socket connection: a name, a port, a protocol, whether it is active, the lists it
        /// uses, and optionally a camera and a Transact source on a given server. Without a server,
        /// the camera and Transact source are dropped in the constructor, and WriteConnection also
        /// skips the server and associated_lists elements.
        /// </summary>
        public class ConnectionInfo
        {
            #region Private Fields

            private string _name;
            private int _port;
            private string _protocol;
            private bool _active;
            private DataStorage.CameraInfo _cameraInfo;
            private ServerInfo _serverInfo;
            private TransactSourceInfo _transactSourceInfo;

            private ArrayList _ipList = new ArrayList();

            #endregion Private Fields

            #region Public Constructors

            /// <summary>
            /// Fields are assigned directly, so constructing one does not raise the Updated flag;
            /// AddConnection sets it instead.
            /// </summary>
            public ConnectionInfo(string name, int port, string protocol, bool active, ArrayList ipList, CameraInfo cameraInfo, ServerInfo serverInfo, TransactSourceInfo transactSourceInfo)
            {
                _name = name;
                _port = port;
                _protocol = protocol;
                _active = active;
                _ipList = ipList;
                _serverInfo = serverInfo;
                _cameraInfo = serverInfo == null ? null : cameraInfo;
                _transactSourceInfo = serverInfo == null ? null : transactSourceInfo;
            }

            #endregion Public Constructors

            #region Public Properties

            public bool Active
            {
                get
                {
                    return _active;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _active = value;
                }
            }

            public CameraInfo CameraInfo
            {
                get
                {
                    return _cameraInfo;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _cameraInfo = value;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _name = value;
                }
            }

            public int Port
            {
                get
                {
                    return _port;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _port = value;
                }
            }

            public string Protocol
            {
                get
                {
                    return _protocol;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _protocol = value;
                }
            }

            public ArrayList IpLists
            {
                get
                {
                    return _ipList;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _ipList = value;
                }
            }

            /// <summary>
            /// Changing the server clears the camera, because camera ids are resolved against the
            /// server's camera list in GetCamera. The Transact source is kept.
            /// </summary>
            public ServerInfo ServerInfo
            {
                get
                {
                    return _serverInfo;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _cameraInfo = null;
                    _serverInfo = value;
                }
            }

            public TransactSourceInfo TransactSource
            {
                get
                {
                    return _transactSourceInfo;
                }
                set
                {
                    DataStorage.GetInstance().Updated = true;
                    _transactSourceInfo = value;
                }
            }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Resolves the stored camera id to the live SDK camera on the connected server. It
            /// returns null when no camera is set, when there is no server, when the server is not
            /// connected, or when no camera on the server has that id.
            /// </summary>
            public VideoOS.Sdk.SystemInformation.Camera GetCamera()
            {
                if (CameraInfo != null)
                {
                    if (ServerInfo != null && ServerInfo.IsConnected)
                    {
                        foreach (Camera camera in ServerInfo.SystemInfo.Cameras)
                        {
                            if (camera.Id == CameraInfo.Id)
                            {
                                return camera;
                            }
                        }
                    }
                }
                return null;
            }

            #endregion Public Methods
        }

        #endregion Type

        #region Public Properties

        /// <summary>
        /// Each setter below goes through GetInstance to raise the same flag as the nested types.
        /// </summary>
        public int AllowedConnections
        {
            get { return _AllowedConnections; }
            set
            {
                GetInstance().Updated = true;
                _AllowedConnections = value;
            }
        }

        public string Analyticserverguid
        {
            get { return _analyticserverguid; }
            set
            {
                GetInstance().Updated = true;
                _analyticserverguid = value;
            }
        }

        /// <summary>
        /// The list objects themselves are returned, so items added or removed through them skip
        /// the name-uniqueness check and the Updated flag that AddX and RemoveX apply.
        /// </summary>
        public ArrayList Connections
        {
            get { return _connections; }
        }

        public string ConnectionLicenseKey
        {
            get { return _clk; }
            set
            {
                GetInstance().Updated = true;
                _clk = value;
            }
        }

        public ArrayList Lists
        {
            get { return _lists; }
        }

        public ArrayList Servers
        {
            get { return _servers; }
        }

        /// <summary>
        /// Unlike the other setters here, this one does not raise the Updated flag.
        /// </summary>
        public string SoftwareLicenseCode
        {
            get { return _slc; }
            set
            {
                _slc = value;
            }
        }

        /// <summary>
        /// Dirty flag: every tracked setter sets it to true, and nothing in this class sets it back
        /// except Initialize.
        /// </summary>
        public bool Updated
        {
            get { return _updated; }
            set { _updated = value; }
        }

        #endregion Public Properties

        #region Protected Constructors

        /// <summary>
        /// Protected, so code outside the class and its subclasses must use GetInstance.
        /// </summary>
        protected DataStorage()
        { }

        #endregion Protected Constructors

        #region Private Methods

        /// <summary>
        /// The Analyticserverguid setter raises Updated, so Updated must be cleared after it;
        /// reversing the two lines would leave a new instance marked as changed.
        /// </summary>
        private void Initialize()
        {
            Analyticserverguid = "";
            Updated = false;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Creates the shared instance on first call. _instance is assigned before Initialize runs,
        /// so the GetInstance call inside the Analyticserverguid setter returns this same object
        /// instead of building a second one.
        /// </summary>
        public static DataStorage GetInstance()
        {
            if (_instance == null)
            {
                _instance = new DataStorage();
                _instance.Initialize();
            }

            return _instance;
        }

        /// <summary>
        /// Exact, case-sensitive match on the trimmed host; the first match wins.
        /// </summary>
        public DataStorage.ServerInfo FindServer(string name)
        {
            foreach (DataStorage.ServerInfo serverInfo in _servers)
            {
                if (serverInfo.Host == name)
                {
                    return serverInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Counts servers with this host. AddServer never adds a duplicate, but renaming through
        /// the Host setter can create one, so the count can exceed 1.
        /// </summary>
        public int GetServerCount(string name)
        {
            int count = 0;
            foreach (DataStorage.ServerInfo serverInfo in _servers)
            {
                if (serverInfo.Host == name)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns null without changing anything when a server with the same host already exists.
        /// The lookup uses the untrimmed name while ServerInfo stores the trimmed host, so " srv"
        /// is not found as a duplicate of "srv".
        /// </summary>
        public DataStorage.ServerInfo AddServer(string server, string user, string password, VideoOS.Sdk.SystemInformation.AuthenticationType authentication)
        {
            if (FindServer(server) == null)
            {
                Updated = true;
                DataStorage.ServerInfo si = new DataStorage.ServerInfo(server, user, password, authentication);
                _servers.Add(si);
                return si;
            }

            return null;
        }

        /// <summary>
        /// If nothing matches, Remove receives null and removes nothing, but Updated is still set.
        /// </summary>
        public void RemoveServer(string name)
        {
            _servers.Remove(FindServer(name));
            Updated = true;
        }

        public DataStorage.ConnectionInfo FindConnection(string name)
        {
            foreach (DataStorage.ConnectionInfo connectioninfo in _connections)
            {
                if (connectioninfo.Name == name)
                {
                    return connectioninfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Can exceed 1 only if the Name setter or the Connections list was used to create a
        /// duplicate.
        /// </summary>
        public int GetConnectionCount(string name)
        {
            int count = 0;
            foreach (DataStorage.ConnectionInfo connectioninfo in _connections)
            {
                if (connectioninfo.Name == name)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns null when the name is already taken. Otherwise it builds the connection
        /// (dropping the camera and Transact source when serverInfo is null), appends it and marks
        /// the storage as changed.
        /// </summary>
        public DataStorage.ConnectionInfo AddConnection(string name, int port, string protocol, bool active, ArrayList ipList, DataStorage.CameraInfo cameraInfo, DataStorage.ServerInfo serverInfo, DataStorage.TransactSourceInfo transactSourceInfo)
        {
            if (FindConnection(name) == null)
            {
                Updated = true;
                DataStorage.ConnectionInfo ci = new DataStorage.ConnectionInfo(name, port, protocol, active, ipList, cameraInfo, serverInfo, transactSourceInfo);
                _connections.Add(ci);
                return ci;
            }

            return null;
        }

        public void RemoveConnection(string name)
        {
            _connections.Remove(FindConnection(name));
            Updated = true;
        }

        /// <summary>
        /// Counts connections whose Active flag is true; SaveXMLFile writes exactly these under
        /// Connections and the rest under DisabledConnections.
        /// </summary>
        public int GetActiveConnectionCount()
        {
            int count = 0;
            foreach (DataStorage.ConnectionInfo connectioninfo in _connections)
            {
                if (connectioninfo.Active)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns null when a list with this name exists. The ListInfo constructor already raises
        /// Updated through its setters; the explicit assignment here also covers that.
        /// </summary>
        public DataStorage.ListInfo AddList(string name, string description, string priority, ArrayList items)
        {
            if (FindList(name) == null)
            {
                DataStorage.ListInfo listinfo = new DataStorage.ListInfo(name, description, priority, items);
                _lists.Add(listinfo);
                Updated = true;
                return listinfo;
            }

            return null;
        }

        public DataStorage.ListInfo FindList(string name)
        {
            foreach (DataStorage.ListInfo listinfo in _lists)
            {
                if (listinfo.Name == name)
                {
                    return listinfo;
                }
            }
            return null;
        }

        public int GetListCount(string name)
        {
            int count = 0;
            foreach (DataStorage.ListInfo listinfo in _lists)
            {
                if (listinfo.Name == name)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Looks the list up by the same name it then assigns, so this changes only the description
        /// and the items and cannot rename. It does nothing when the name is unknown or when
        /// ListInfo.Equals reports no change.
        /// </summary>
        public void EditList(string name, string descr, ArrayList ipItems)
        {
            DataStorage.ListInfo listinfo = FindList(name);
            if (listinfo != null && !listinfo.Equals(name, descr, ipItems))
            {
                listinfo.Name = name;
                listinfo.Description = descr;
                listinfo.Ips = ipItems;
                Updated = true;
            }
        }

        public void RemoveList(string name)
        {
            _lists.Remove(FindList(name));
            Updated = true;
        }

        /// <summary>
        /// Returns one entry per non-empty line. A missing file gives an empty list, and lines
        /// holding only spaces are kept as they are.
        /// </summary>
        public List<string> ReadListItems(string filename)
        {
            var items = new List<string>();

            if (File.Exists(filename))
            {
                using (StreamReader sr = File.OpenText(filename))
                {
                    while (!sr.EndOfStream)
                    {
                        string s = sr.ReadLine();
                        if (!string.IsNullOrEmpty(s))
                        {
                            items.Add(s);
                        }
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Writes the whole configuration to ConfToolGlobals.ConfigurationPath. It first creates,
        /// closes and deletes the target file to check that it can be written; if that fails, it
        /// shows the error and returns without writing. The output order is the server guid,
        /// Servers, Connections (license values and active connections), DisabledConnections, then
        /// PositiveLists only when lists exist.
        /// </summary>
        public void SaveXMLFile()
        {
            string configFile = "";

            try
            {
                Directory.CreateDirectory(ConfToolGlobals.ConfigurationPath);
                configFile = Path.Combine(ConfToolGlobals.ConfigurationPath, ConfToolGlobals.ConfigurationFile);
                FileStream fs = File.Create(configFile);
                fs.Close();
                File.Delete(configFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // A null encoding argument makes XmlTextWriter use its default, UTF-8.
            XmlTextWriter tw = new XmlTextWriter(configFile, null);

            try
            {
                tw.Formatting = Formatting.Indented;
                tw.WriteStartDocument();
                tw.WriteStartElement("AnalyticsSettings");
                // A missing guid is generated on first save and kept, so later saves reuse it. The
                // assignment also raises Updated.
                if (Analyticserverguid == "")
                {
                    Analyticserverguid = System.Guid.NewGuid().ToString();
                }
                tw.WriteElementString("analytics_server_guid", Analyticserverguid);
                tw.WriteStartElement("Servers");
                foreach (DataStorage.ServerInfo serverinfo in _servers)
                {
                    SaveServer(tw, serverinfo);
                }
                tw.WriteEndElement();

                tw.WriteStartElement("Connections");
                // License elements are written only when their values are not empty; both fields
                // start as "".
                if (ConnectionLicenseKey != "")
                {
                    tw.WriteElementString("connection_license_key", ConnectionLicenseKey);
                }
                if (SoftwareLicenseCode != "")
                {
                    tw.WriteElementString("software_license_code", SoftwareLicenseCode);
                }
                foreach (DataStorage.ConnectionInfo connectioninfo in _connections)
                {
                    if (connectioninfo.Active)
                        WriteConnection(tw, connectioninfo);
                }
                tw.WriteEndElement();

                tw.WriteStartElement("DisabledConnections");
                foreach (DataStorage.ConnectionInfo connectioninfo in _connections)
                {
                    if (connectioninfo.Active == false)
                        WriteConnection(tw, connectioninfo);
                }
                tw.WriteEndElement();

                if (_lists.Count > 0)
                {
                    tw.WriteStartElement("PositiveLists");
                    foreach (DataStorage.ListInfo listInfo in _lists)
                    {
                        tw.WriteStartElement("PositiveList");
                        tw.WriteAttributeString("name", listInfo.Name);
                        tw.WriteElementString("description", listInfo.Description);
                        tw.WriteElementString("priority", listInfo.Priority);
                        foreach (DataStorage.IpInfo ipinfo in listInfo.Ips)
                        {
                            // ignore empty strings
                            if ((ipinfo.ObjectName != "") && (ipinfo.ObjectName != null))
                            {
                                tw.WriteStartElement("ip");
                                tw.WriteStartElement("object_name");
                                tw.WriteAttributeString("type", ipinfo.ObjectType);
                                tw.WriteString(ipinfo.ObjectName);
                                tw.WriteEndElement();
                                // now_time_stamp is written only when a timestamp is present, with
                                // NowTimeStampType as its type attribute.
                                if (ipinfo.NowTimeStamp != "")
                                {
                                    tw.WriteStartElement("now_time_stamp");
                                    tw.WriteAttributeString("type", ipinfo.NowTimeStampType);
                                    tw.WriteString(ipinfo.NowTimeStamp);
                                    tw.WriteEndElement();
                                }

                                tw.WriteEndElement();
                            }
                        }

                        tw.WriteEndElement();
                    }

                    tw.WriteEndElement();
                }

                tw.WriteEndDocument();
                tw.Flush();
                tw.Close();
            }
            catch (Exception ex)
            {
                // The writer is closed on failure as well, so the partly written file is released
                // before the message is shown.
                tw.Close();
                MessageBox.Show(ex.Message);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Writes a server's host, user, password and authentication as flat elements. It is shared
        /// by Server entries and by each Connection that has a server.
        /// </summary>
        private void SaveServerInfo(XmlTextWriter tw, ServerInfo serverInfo)
        {
            tw.WriteElementString("image_server_url", serverInfo.Host);
            tw.WriteElementString("image_server_userid", serverInfo.User);
            string password;
            // A non-empty password goes through Crypto.Encrypt with ConfToolGlobals.EncryptionKey;
            // an empty one is written as an empty element.
            if (serverInfo.Password != "")
            {
                Crypto crypto = new Crypto();
                password = crypto.Encrypt(serverInfo.Password, ConfToolGlobals.EncryptionKey);
            }
            else
            {
                password = "";
            }
            tw.WriteElementString("image_server_password", password);
            // Only the three listed authentication types produce an element; any other value
            // writes no image_server_authentication element.
            switch (serverInfo.Authentication)
            {
                case AuthenticationType.BasicAuthentication:
                    tw.WriteElementString(
                      "image_server_authentication", "Basic");
                    break;
                case AuthenticationType.WindowsAuthentication:
                    tw.WriteElementString(
                      "image_server_authentication", "Windows");
                    break;
                case AuthenticationType.WindowsDefaultAuthentication:
                    tw.WriteElementString(
                      "image_server_authentication", "WindowsDefault");
                    break;
            }
        }

        private void SaveServer(XmlTextWriter tw, ServerInfo serverInfo)
        {
            tw.WriteStartElement("Server");
            SaveServerInfo(tw, serverInfo);
            tw.WriteEndElement();
        }

        /// <summary>
        /// Writes one Connection element: camera fields if a camera is set, then socket port and
        /// protocol, then Transact fields if a source is set. Server fields and associated lists
        /// are written only when a server is set. Each IpLists entry must be an EventInfo, or the
        /// foreach cast throws.
        /// </summary>
        public void WriteConnection(XmlTextWriter tw, ConnectionInfo connectioninfo)
        {
            tw.WriteStartElement("Connection");
            tw.WriteAttributeString("name", connectioninfo.Name);
            if (connectioninfo.CameraInfo != null)
            {
                tw.WriteElementString("camera_guid", connectioninfo.CameraInfo.Id);
                tw.WriteElementString("camera_name", connectioninfo.CameraInfo.Name);
                tw.WriteElementString("camera_url", connectioninfo.CameraInfo.Url);
            }
            tw.WriteElementString("socket_port", connectioninfo.Port.ToString());
            tw.WriteElementString("socket_connection_type", connectioninfo.Protocol);

            if (connectioninfo.TransactSource != null)
            {
                tw.WriteElementString("transact_name", connectioninfo.TransactSource.Name);
                tw.WriteElementString("transact_port", connectioninfo.TransactSource.Port);
                tw.WriteElementString("transact_source", connectioninfo.TransactSource.Id);
            }

            if (connectioninfo.ServerInfo != null)
            {
                SaveServerInfo(tw, connectioninfo.ServerInfo);
                // associated_lists is left out entirely when the connection uses no lists, rather
                // than written as an empty element.
                if (connectioninfo.IpLists.Count > 0)
                {
                    tw.WriteStartElement("associated_lists");
                    foreach (DataStorage.EventInfo eventinfo in connectioninfo.IpLists)
                    {
                        tw.WriteStartElement("list");
                        tw.WriteAttributeString("name", eventinfo.Listname);
                        tw.WriteEndElement();
                    }
                    tw.WriteEndElement();
                }
            }

            tw.WriteEndElement();
        }

        #endregion Private Methods

        #region Private Fields

        private int _AllowedConnections;

        private string _analyticserverguid;
        private bool _updated;

        /// <summary>
        /// The one shared instance; it stays null until the first GetInstance call.
        /// </summary>
        private static DataStorage _instance;

        private ArrayList _lists = new ArrayList();
        private ArrayList _servers = new ArrayList();
        private ArrayList _connections = new ArrayList();

        /// <summary>
        /// Empty by default, so SaveXMLFile leaves out the license elements until these are set.
        /// </summary>
        private string _clk = "";
        private string _slc = "";

        #endregion Private Fields
    }
}
