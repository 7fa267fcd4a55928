/*
 * Carries the central server's settings in one contract: a bulk-copy file path, a domain and user
 * name, a port and protocol, the database file path, authentication mode and timeout, a
 * concurrency limit and whether full sync files are kept.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class CentralConfiguration
    {
        [DataMember]
        public string SqlBCPFilePath { get; set; }

        [DataMember]
        public string DomainName { get; set; }
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public int Port { get; set; }
        [DataMember]
        public string Protocol { get; set; }

        [DataMember]
        public string DBFilePath { get; set; }
        [DataMember]
        public AuthenticationType DBAuthType { get; set; }
        [DataMember]
        public int DBTimeOut { get; set; }

        [DataMember]
        public int MaxConcurrentCount { get; set; }

        [DataMember]
        public bool IsKeepFullSyncFile { get; set; }
    }
}
