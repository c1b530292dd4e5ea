/*
 * Checks that the Transact web service on the server has a TCP XML provider source pointing at
 * this machine and the configured port. DoExecuteTest skips the test when the previous test failed
 * or was skipped. Otherwise InitializeTest reads the Transact plugin connection (id, host, port)
 * from the server's configuration, hashes the id into a token and builds an Admin web service
 * client. CheckTransactProvider then uses that token to query providers, sources and source
 * properties. The client is closed after a normal run; if an exception escapes, the client is
 * aborted and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using GenericAdmin.Configuration.Properties;
using static GenericAdmin.DataStorage;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Transact.Webservice;
using System.ServiceModel;
using System.Xml;
using System.Security.Cryptography;
using System.Text;

namespace GenericAdmin.Configuration
{
    class TestTransactProvider : ConnectionTest
    {
        private TransactAdminWebServiceClient _webServiceClient;
        /// <summary>
        /// Set only by ParseTransactNode; a null or empty value makes InitializeTest fail with the
        /// no-plugin-info message.
        /// </summary>
        private String _transactToken;
        private String _serviceName = "Admin";
        private String _transactPort = "9001";
        private String _transactHost = "";

        //==============================================================================
        public override string TestDescription
        {
            get { return Resources.TestTransactionProvider; }
        }

        //============================================================================== 
        public TestTransactProvider(ConnectionInfo connectionInfo, TestDirector testDirector)
            : base(connectionInfo, testDirector)
        {
            testDirector.RegisterTestCase(this);
        }

        //==============================================================================
        private string EncryptTransactID(string transactId)
        {
            // The UTF-8 bytes of the id are MD5-hashed and the 16-byte digest is Base64-encoded,
            // so every id yields a 24-character string ending in "==".
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            Byte[] bytes = Encoding.UTF8.GetBytes(transactId);

            Byte[] toReturn = md5.ComputeHash(bytes);
            md5.Clear();

            return Convert.ToBase64String(toReturn);
        }

        //==============================================================================
        private void ParseTransactNode(XmlNode transactNode)
        {
            if (transactNode != null)
            {
                // A null node leaves all three fields untouched; otherwise the id, port and host
                // attributes must all be present.
                _transactToken = EncryptTransactID(transactNode.Attributes["id"].Value);
                _transactPort = transactNode.Attributes["port"].Value;
                _transactHost = transactNode.Attributes["host"].Value;
            }
        }

        //==============================================================================
        private bool InitializeTest()
        {
            ServerInfo serverInfo = _connectionInfo.ServerInfo;
            if (serverInfo == null)
            {
                _errorDescription = Resources.NoServerSelected;
                return false;
            }

            System.Uri serverUri = new Uri(serverInfo.Host);
            string port = serverUri.Port.ToString();
            string server = serverUri.Host;

            // Connects on demand so SystemInfo can be read; if SystemInfo is still not connected,
            // both lookups are skipped and no token is set here.
            if (!serverInfo.IsConnected)
                serverInfo.Connect();

            SystemInfo systemInfo = serverInfo.SystemInfo;

            // XProtect Professional/Express/Express+
            if (systemInfo.IsConnected)
            {
                // There are two configuration sources: for this server type the plugin settings
                // come from the system-info XML, and for all other types from license data.
                if (systemInfo.ServerType == ServerTypes.XProtect)
                {
                    XmlDocument clientConfiguration = systemInfo.GetSystemInfoXml() as XmlDocument;
                    if (clientConfiguration == null)
                    {
                        _errorDescription = Resources.LoadSystemInfoError;
                        return false;
                    }

                    // Scans every pluginconfiguration element under any child of methodresponse
                    // and uses the first one whose plugin attribute exactly matches the Transact
                    // plugin name; only its first connection node is read.
                    foreach (XmlNode pluginNode in clientConfiguration.SelectNodes("/methodresponse/*/pluginconfigurations/pluginconfiguration"))
                    {
                        if (pluginNode.Attributes["plugin"].Value.Equals("VideoOS.RemoteClient.Plugin.Transact\\TransactPlugin"))
                        {
                            ParseTransactNode(pluginNode.SelectSingleNode("transactplugin/connections/connection"));
                            break;
                        }
                    }


                }
                // Enterprise and Corporate
                else 
                {
                    ConfigurationInfo configurationInfo = systemInfo.ConfigurationInfo;
                    if (configurationInfo == null)
                    {
                        _errorDescription = Resources.LoadSystemInfoError;
                        return false;
                    }
                    foreach (LicenseInfo licenseInfo in configurationInfo.Licenses)
                    {
                        // A substring test picks the license, and its Data is then parsed as XML
                        // rooted at pluginconfiguration; only the first matching license is used.
                        if (licenseInfo.Data.Contains("VideoOS.RemoteClient.Plugin.Transact\\TransactPlugin"))
                        {
                            XmlDocument licenseData = new XmlDocument();
                            licenseData.LoadXml(licenseInfo.Data);
                            ParseTransactNode(licenseData.SelectSingleNode("pluginconfiguration/transactplugin/connections/connection"));

                            break;
                        }
                    }
                }
            }
            string transactUrl;
            EndpointAddress endpoint;
            BasicHttpBinding httpBinding;

            if (!String.IsNullOrEmpty(_transactToken))
            {
                transactUrl = "http://" + _transactHost + ":" + _transactPort + "/" + _serviceName;
                endpoint = new EndpointAddress(transactUrl);
                httpBinding = new BasicHttpBinding();

                // Accepts responses of up to 2,097,152 bytes, well above the BasicHttpBinding
                // default of 65,536.
                httpBinding.MaxReceivedMessageSize = 2097152;

                try
                {
                    // If the client cannot be built, the test reports the exception's message
                    // instead of throwing.
                    _webServiceClient = new TransactAdminWebServiceClient(httpBinding, endpoint);
                }
                catch (Exception ex)
                {
                    _errorDescription = ex.Message;
                    return false;
                }
            }
            else
            {
                _errorDescription = Resources.TestTransactionProviderNoPluginInfo;
                return false;
            }

            return true;
        }

        //==============================================================================
        private System.Collections.Specialized.NameValueCollection PropertyArrayToNameValueCollection(WSTransactProperty[] properties)
        {
            System.Collections.Specialized.NameValueCollection returnValue = new System.Collections.Specialized.NameValueCollection();

            foreach (WSTransactProperty property in properties)
            {
                // Setting a value through the indexer replaces any earlier one, so a repeated key
                // keeps its last value; a key that never appears later reads as null.
                returnValue[property.Key] = property.Value;
            }

            return returnValue;
        }

        //==============================================================================
        private bool CheckTransactProvider()
        {

            // Uri lower-cases the source host below, so names are compared ignoring case.
            Dictionary<string, string> serverNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Collects the names that count as this machine: its host name plus every address DNS
            // returns for it. Only the keys are used.
            serverNames.Add(Dns.GetHostName(), "");

            // Get aliases for this machine from DNS            
            foreach (IPAddress localIP in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {                
                serverNames.Add(localIP.ToString(), "");
            }

            WSTransactProvider[] providerList = _webServiceClient.GetProviders(_transactToken);

            foreach (WSTransactProvider transactProvider in providerList)
            {
                // Only the first provider with this name is examined; the break below ends the
                // search even when none of its sources match.
                if (transactProvider.Name.Equals("Tcp Xml Transact provider", StringComparison.OrdinalIgnoreCase))
                {
                    WSTransactSource[] sources = _webServiceClient.GetSourcesForProvider(_transactToken, transactProvider.Id);
                    
                    foreach (WSTransactSource transactSource in sources)
                    {
                        WSTransactProperty[] sourceProperties = _webServiceClient.GetPropertiesForSource(_transactToken, transactSource.Id);
                        System.Collections.Specialized.NameValueCollection propertiesCollection = PropertyArrayToNameValueCollection(sourceProperties);
                        Uri sourceUri = new Uri((propertiesCollection["Host"].Contains("http://") ? "" : "http://") + propertiesCollection["Host"] + ":" + propertiesCollection["PortNumber"]);
                        // The port is compared as text, so "9100" and "09100" differ; both the
                        // host and the port must match.
                        if (serverNames.ContainsKey(sourceUri.DnsSafeHost) && _connectionInfo.TransactSource.Port.Equals(propertiesCollection["PortNumber"]))
                        {
                            return true;
                        }
                    }
                    break;
                }
            }
            // Reached when no provider of that name exists or none of its sources match; the
            // message names the server host and the expected port.
            ServerInfo serverInfo = _connectionInfo.ServerInfo;
            _errorDescription = string.Format(Resources.TestTransactionProviderFailed, serverInfo.Host, _connectionInfo.TransactSource.Port);
            return false;
        }

        //==============================================================================
        protected override TestStatus DoExecuteTest(TestStatus resultFromPrevious)
        {
            // A failed or skipped predecessor makes this test Skipped without contacting the
            // server.
            if (resultFromPrevious == TestStatus.Failed || resultFromPrevious == TestStatus.Skipped)
            {
                return TestStatus.Skipped;
            }

            TestStatus testStatus = TestStatus.Succeeded;
            try
            {
                // The order matters: CheckTransactProvider uses _webServiceClient and
                // _transactToken, which InitializeTest sets up, and the short-circuit skips it
                // when InitializeTest returns false.
                if (!InitializeTest() || !CheckTransactProvider())
                {
                    testStatus = TestStatus.Failed;
                }
            }
            catch
            {
                // A failed call leaves the client to be released here; the test then fails.
                if (_webServiceClient != null)
                {
                    // Abort tears the channel down without the graceful Close that a faulted WCF
                    // client would reject; throw keeps the original exception and its stack.
                    _webServiceClient.Abort();
                }
                throw;
            }
            // Reached whether the checks passed or failed, so the client built by InitializeTest
            // is closed in both cases.
            if (_webServiceClient != null)
            {
                _webServiceClient.Close();
            }
            return testStatus;
        }
    }
}
