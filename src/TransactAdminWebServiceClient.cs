/*
 * Forwards each call unchanged to the same-named operation of the ITransactAdminWebService
 * channel, which ClientBase builds from the constructor's binding and address, and returns the
 * service's reply as is.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

/// <summary>
/// Client of the transaction admin web service (ITransactAdminWebService), with the operations
/// the tool calls.
/// </summary>
public class TransactAdminWebServiceClient : ClientBase<ITransactAdminWebService>
{
    /// <summary>
    /// ClientBase creates the channel from these on the first use of Channel, so an unreachable
    /// address shows up only at the first call.
    /// </summary>
    public TransactAdminWebServiceClient(Binding binding, EndpointAddress remoteAddress)
        : base(binding, remoteAddress)
    {
    }

    public Guid GetId()
    {
        // The only operation that takes no token.
        return Channel.GetId();
    }

    public VideoOS.Transact.Webservice.WSTransactProvider[] GetProviders(string token)
    {
        return Channel.GetProviders(token);
    }

    public VideoOS.Transact.Webservice.WSTransactSource[] GetSourcesForProvider(string token, Guid providerId)
    {
        return Channel.GetSourcesForProvider(token, providerId);
    }

    public VideoOS.Transact.Webservice.WSTransactConfiguration GetConfiguration(string token, Guid sourceId)
    {
        return Channel.GetConfiguration(token, sourceId);
    }

    public VideoOS.Transact.Webservice.WSTransactProperty[] GetPropertiesForConfiguration(string token, Guid providerId, Guid configurationId)
    {
        // Needs the provider Id as well as the configuration Id.
        return Channel.GetPropertiesForConfiguration(token, providerId, configurationId);
    }

    public VideoOS.Transact.Webservice.WSTransactProperty[] GetPropertiesForSource(string token, Guid sourceId)
    {
        return Channel.GetPropertiesForSource(token, sourceId);
    }
}
