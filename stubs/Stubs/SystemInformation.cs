// Stand-in for the video SDK's system-information client: SystemInfo fetches the system
// information document from the video server over HTTP (here the stand-in in stubs/VideoServer)
// and reads the server type, the cameras and the licences from it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;
using VideoOS.Common.Proxy.Server;

namespace VideoOS.Sdk.SystemInformation
{
    /// <summary>
    /// The long names are aliases of the short ones.
    /// </summary>
    public enum AuthenticationType
    {
        Basic,
        Windows,
        WindowsDefault,
        BasicAuthentication = Basic,
        WindowsAuthentication = Windows,
        WindowsDefaultAuthentication = WindowsDefault
    }

    public enum ServerTypes
    {
        XProtect,
        CorporateManagementServer,
        MobileServer
    }

    public class Camera
    {
        internal Camera(string name, string id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; private set; }

        public string Id { get; private set; }
    }

    /// <summary>
    /// The server's document has the shape
    /// &lt;methodresponse&gt;&lt;systeminfo servertype="..."&gt; with cameras/camera (id, name),
    /// pluginconfigurations/pluginconfiguration and licenses/license (a licence's data is the
    /// element's inner XML).
    /// </summary>
    public class SystemInfo
    {
        private const int TimeoutMilliseconds = 5000;

        private bool _connected;
        private XmlDocument _document;
        private List<Camera> _cameras = new List<Camera>();
        private ConfigurationInfo _configurationInfo;

        public bool IsConnected
        {
            get { return _connected && !Invalidated; }
        }

        public bool Invalidated { get; set; }

        public IEnumerable<Camera> Cameras
        {
            get { return IsConnected ? _cameras : new List<Camera>(); }
        }

        public string Url { get; private set; }

        public ServerTypes ServerType { get; private set; }

        public ConfigurationInfo ConfigurationInfo
        {
            get { return IsConnected ? _configurationInfo : null; }
        }

        /// <summary>
        /// Returns the system information as an XmlDocument, or null when not connected.
        /// </summary>
        public object GetSystemInfoXml()
        {
            return IsConnected ? _document : null;
        }

        /// <summary>
        /// GETs "systeminfo.xml" resolved against url and reads it. Throws when the server cannot
        /// be reached, refuses the credentials or answers something unreadable; IsConnected is
        /// then false.
        /// </summary>
        public void Connect(string url, string user, string password, AuthenticationType authentication)
        {
            _connected = false;
            Url = url;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(url), "systeminfo.xml"));
            request.Method = "GET";
            request.Timeout = TimeoutMilliseconds;
            request.ReadWriteTimeout = TimeoutMilliseconds;
            if (authentication != AuthenticationType.WindowsDefault)
            {
                // Windows authentication is sent as Basic too: this machine has no Windows domain.
                string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;
            }
            // WindowsDefault would log on as the current Windows user, who does not exist here,
            // so no credentials are sent and a server that wants them answers 401.

            XmlDocument document = new XmlDocument();
            using (WebResponse response = request.GetResponse())
            {
                document.Load(response.GetResponseStream());
            }

            XmlElement info = (XmlElement)document.SelectSingleNode("/methodresponse/*");
            if (info == null)
            {
                throw new InvalidOperationException("The server's answer is not system information.");
            }

            ServerTypes serverType = (ServerTypes)Enum.Parse(typeof(ServerTypes), info.GetAttribute("servertype"), true);

            List<Camera> cameras = new List<Camera>();
            foreach (XmlElement camera in info.SelectNodes("cameras/camera"))
            {
                cameras.Add(new Camera(camera.GetAttribute("name"), camera.GetAttribute("id")));
            }

            List<LicenseInfo> licenses = new List<LicenseInfo>();
            foreach (XmlElement license in info.SelectNodes("licenses/license"))
            {
                licenses.Add(new LicenseInfo(license.InnerXml));
            }

            _document = document;
            ServerType = serverType;
            _cameras = cameras;
            _configurationInfo = new ConfigurationInfo(licenses);
            _connected = true;
        }
    }
}

namespace VideoOS.Common.Proxy.Server
{
    public class ConfigurationInfo
    {
        internal ConfigurationInfo(List<LicenseInfo> licenses)
        {
            Licenses = licenses;
        }

        public IEnumerable<LicenseInfo> Licenses { get; private set; }
    }

    public class LicenseInfo
    {
        internal LicenseInfo(string data)
        {
            Data = data;
        }

        /// <summary>
        /// The licence's data, an XML text.
        /// </summary>
        public string Data { get; private set; }
    }
}
