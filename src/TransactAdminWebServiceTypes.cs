/*
 * Data contracts for the service's replies. DataContractSerializer fills only members marked
 * DataMember and skips any other members in a reply, so the contracts without members come back
 * with nothing in them.
 */
using System;
using System.Runtime.Serialization;

// Data contracts of the transaction admin web service (ITransactAdminWebService.cs), with the
// members the tool reads.
namespace VideoOS.Transact.Webservice
{
    [DataContract]
    public class WSTransactProvider
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class WSTransactSource
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class WSTransactProperty
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class WSTransactConfiguration
    {
        /// <summary>
        /// The only member read; GetPropertiesForConfiguration takes it as its configurationId.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract]
    public class WSTransactFault
    {
    }

    [DataContract]
    public class WSTransactConnectionData
    {
    }

    [DataContract]
    public class WSTransactSourceState
    {
    }

    [DataContract]
    public class WSTransactEvent
    {
    }

    [DataContract]
    public class WSTransactEventGroup
    {
    }
}

namespace VideoOS.Transact
{
    /// <summary>
    /// Has no named values, so a CommTypes variable holds only unnamed numbers, such as its
    /// default, 0.
    /// </summary>
    public enum CommTypes
    {
    }
}
