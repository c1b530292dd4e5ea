// Part of the stand-in for the video management server: the server's data, read from the
// stand-in's data file (videoserver.xml, described there).
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using VideoOS.Transact.Webservice;

namespace VideoServer
{
    public class ServerData
    {
        private const string TransactPlugin = "VideoOS.RemoteClient.Plugin.Transact\\TransactPlugin";

        /// <summary>
        /// The port the system information is served on.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Passwords by user name.
        /// </summary>
        public Dictionary<string, string> Users { get; private set; }

        /// <summary>
        /// The system information document's text.
        /// </summary>
        public string SystemInformation { get; private set; }

        /// <summary>
        /// The port of the transaction admin web service: the transaction plugin's connection's.
        /// </summary>
        public int AdminPort { get; private set; }

        public Guid ServiceId { get; private set; }

        public List<Provider> Providers { get; private set; }

        public static ServerData Load(string path)
        {
            // %COMPUTERNAME% in a property value is this machine's name, also where Windows does
            // not set the variable.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("COMPUTERNAME")))
            {
                Environment.SetEnvironmentVariable("COMPUTERNAME", Dns.GetHostName());
            }

            XmlDocument document = new XmlDocument();
            document.Load(path);
            XmlElement root = document.DocumentElement;

            ServerData data = new ServerData();
            data.Port = root.HasAttribute("port") ? int.Parse(root.GetAttribute("port")) : 8081;

            data.Users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlElement user in root.SelectNodes("users/user"))
            {
                data.Users[user.GetAttribute("name")] = user.GetAttribute("password");
            }

            XmlElement methodResponse = (XmlElement)root.SelectSingleNode("systeminformation/methodresponse");
            if (methodResponse == null)
            {
                throw new FormatException(path + " has no systeminformation/methodresponse element.");
            }
            data.SystemInformation = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + methodResponse.OuterXml;

            XmlElement connection = (XmlElement)methodResponse.SelectSingleNode(
                "*/pluginconfigurations/pluginconfiguration[@plugin='" + TransactPlugin + "']/transactplugin/connections/connection");
            if (connection == null)
            {
                throw new FormatException(path + " has no connection of the transaction plugin.");
            }
            data.AdminPort = int.Parse(connection.GetAttribute("port"));

            XmlElement transact = (XmlElement)root.SelectSingleNode("transact");
            if (transact == null)
            {
                throw new FormatException(path + " has no transact element.");
            }
            data.ServiceId = new Guid(transact.GetAttribute("id"));
            if (connection.GetAttribute("id") != data.ServiceId.ToString())
            {
                // The tool makes its token from the connection's id text, the service from its id.
                Console.Error.WriteLine("Warning: the transaction plugin's connection id is not the service id " + data.ServiceId);
            }

            data.Providers = new List<Provider>();
            foreach (XmlElement providerElement in transact.SelectNodes("provider"))
            {
                Provider provider = new Provider();
                provider.Id = new Guid(providerElement.GetAttribute("id"));
                provider.Name = providerElement.GetAttribute("name");
                foreach (XmlElement configurationElement in providerElement.SelectNodes("configuration"))
                {
                    Configuration configuration = new Configuration();
                    configuration.Id = new Guid(configurationElement.GetAttribute("id"));
                    configuration.Properties = ReadProperties(configurationElement);
                    provider.Configurations.Add(configuration);
                }
                foreach (XmlElement sourceElement in providerElement.SelectNodes("source"))
                {
                    Source source = new Source();
                    source.Id = new Guid(sourceElement.GetAttribute("id"));
                    source.Name = sourceElement.GetAttribute("name");
                    if (sourceElement.HasAttribute("configuration"))
                    {
                        source.ConfigurationId = new Guid(sourceElement.GetAttribute("configuration"));
                    }
                    source.Properties = ReadProperties(sourceElement);
                    provider.Sources.Add(source);
                }
                data.Providers.Add(provider);
            }
            return data;
        }

        private static List<WSTransactProperty> ReadProperties(XmlElement element)
        {
            List<WSTransactProperty> properties = new List<WSTransactProperty>();
            foreach (XmlElement property in element.SelectNodes("property"))
            {
                properties.Add(new WSTransactProperty
                {
                    Key = property.GetAttribute("key"),
                    Value = Environment.ExpandEnvironmentVariables(property.GetAttribute("value"))
                });
            }
            return properties;
        }
    }

    public class Provider
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<Configuration> Configurations { get; } = new List<Configuration>();

        public List<Source> Sources { get; } = new List<Source>();
    }

    public class Configuration
    {
        public Guid Id { get; set; }

        public List<WSTransactProperty> Properties { get; set; }
    }

    public class Source
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Guid.Empty when the source has no configuration.
        /// </summary>
        public Guid ConfigurationId { get; set; }

        public List<WSTransactProperty> Properties { get; set; }
    }
}
