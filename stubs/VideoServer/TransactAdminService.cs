// Part of the stand-in for the video management server: its transaction admin web service, with
// the operations the configuration tool calls. The contract's name, namespace, actions, parameter
// names and faults are those of the tool's client (src/ITransactAdminWebService.cs), so the
// messages match.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using VideoOS.Transact.Webservice;

namespace VideoServer
{
    public static class TransactAdminContract
    {
        public const string Action = "http://tempuri.org/ITransactAdminWebService/";
        public const string FaultNamespace = "http://schemas.datacontract.org/2004/07/VideoOS.Transact.Webservice";
    }

    [ServiceContract(Name = "ITransactAdminWebService", Namespace = "http://tempuri.org/")]
    public interface ITransactAdminWebService
    {
        [OperationContract(Action = TransactAdminContract.Action + "GetId", ReplyAction = TransactAdminContract.Action + "GetIdResponse")]
        [FaultContract(typeof(WSTransactFault), Action = TransactAdminContract.Action + "GetIdWSTransactFaultFault", Name = "WSTransactFault", Namespace = TransactAdminContract.FaultNamespace)]
        Guid GetId();

        [OperationContract(Action = TransactAdminContract.Action + "GetProviders", ReplyAction = TransactAdminContract.Action + "GetProvidersResponse")]
        [FaultContract(typeof(WSTransactFault), Action = TransactAdminContract.Action + "GetProvidersWSTransactFaultFault", Name = "WSTransactFault", Namespace = TransactAdminContract.FaultNamespace)]
        WSTransactProvider[] GetProviders(string token);

        [OperationContract(Action = TransactAdminContract.Action + "GetSourcesForProvider", ReplyAction = TransactAdminContract.Action + "GetSourcesForProviderResponse")]
        [FaultContract(typeof(WSTransactFault), Action = TransactAdminContract.Action + "GetSourcesForProviderWSTransactFaultFault", Name = "WSTransactFault", Namespace = TransactAdminContract.FaultNamespace)]
        WSTransactSource[] GetSourcesForProvider(string token, Guid providerId);

        [OperationContract(Action = TransactAdminContract.Action + "GetConfiguration", ReplyAction = TransactAdminContract.Action + "GetConfigurationResponse")]
        [FaultContract(typeof(WSTransactFault), Action = TransactAdminContract.Action + "GetConfigurationWSTransactFaultFault", Name = "WSTransactFault", Namespace = TransactAdminContract.FaultNamespace)]
        WSTransactConfiguration GetConfiguration(string token, Guid sourceId);

        [OperationContract(Action = TransactAdminContract.Action + "GetPropertiesForConfiguration", ReplyAction = TransactAdminContract.Action + "GetPropertiesForConfigurationResponse")]
        [FaultContract(typeof(WSTransactFault), Action = TransactAdminContract.Action + "GetPropertiesForConfigurationWSTransactFaultFault", Name = "WSTransactFault", Namespace = TransactAdminContract.FaultNamespace)]
        WSTransactProperty[] GetPropertiesForConfiguration(string token, Guid providerId, Guid configurationId);

        [OperationContract(Action = TransactAdminContract.Action + "GetPropertiesForSource", ReplyAction = TransactAdminContract.Action + "GetPropertiesForSourceResponse")]
        [FaultContract(typeof(WSTransactFault), Action = TransactAdminContract.Action + "GetPropertiesForSourceWSTransactFaultFault", Name = "WSTransactFault", Namespace = TransactAdminContract.FaultNamespace)]
        WSTransactProperty[] GetPropertiesForSource(string token, Guid sourceId);
    }

    /// <summary>
    /// Every operation but GetId wants the token: the Base64 of the MD5 hash of the service id's
    /// text. A wrong token or an unknown id is answered with a WSTransactFault.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TransactAdminService : ITransactAdminWebService
    {
        private readonly ServerData _data;
        private readonly string _token;

        public TransactAdminService(ServerData data)
        {
            _data = data;
            using (MD5 md5 = MD5.Create())
            {
                _token = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(data.ServiceId.ToString())));
            }
        }

        public Guid GetId()
        {
            return _data.ServiceId;
        }

        public WSTransactProvider[] GetProviders(string token)
        {
            CheckToken(token);
            return _data.Providers.Select(p => new WSTransactProvider { Id = p.Id, Name = p.Name }).ToArray();
        }

        public WSTransactSource[] GetSourcesForProvider(string token, Guid providerId)
        {
            CheckToken(token);
            return FindProvider(providerId).Sources.Select(s => new WSTransactSource { Id = s.Id, Name = s.Name }).ToArray();
        }

        public WSTransactConfiguration GetConfiguration(string token, Guid sourceId)
        {
            CheckToken(token);
            return new WSTransactConfiguration { Id = FindSource(sourceId).ConfigurationId };
        }

        public WSTransactProperty[] GetPropertiesForConfiguration(string token, Guid providerId, Guid configurationId)
        {
            CheckToken(token);
            Configuration configuration = FindProvider(providerId).Configurations.FirstOrDefault(c => c.Id == configurationId);
            if (configuration == null)
            {
                throw Fault("Unknown configuration " + configurationId);
            }
            return configuration.Properties.ToArray();
        }

        public WSTransactProperty[] GetPropertiesForSource(string token, Guid sourceId)
        {
            CheckToken(token);
            return FindSource(sourceId).Properties.ToArray();
        }

        private void CheckToken(string token)
        {
            if (token != _token)
            {
                throw Fault("Invalid token");
            }
        }

        private Provider FindProvider(Guid providerId)
        {
            Provider provider = _data.Providers.FirstOrDefault(p => p.Id == providerId);
            if (provider == null)
            {
                throw Fault("Unknown provider " + providerId);
            }
            return provider;
        }

        private Source FindSource(Guid sourceId)
        {
            Source source = _data.Providers.SelectMany(p => p.Sources).FirstOrDefault(s => s.Id == sourceId);
            if (source == null)
            {
                throw Fault("Unknown source " + sourceId);
            }
            return source;
        }

        private static FaultException<WSTransactFault> Fault(string reason)
        {
            return new FaultException<WSTransactFault>(new WSTransactFault(), reason);
        }
    }
}
