/*
 * Describes one node for data contract serialization: name, backup server, last backup time and
 * status, Subnet, IPAddress, a tier, AgentTypeFlags, and a major and minor version.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract()]
    public class Topo_NodeInfo
    {
        [DataMember]
        public string NodeName
        {
            get;
            set;
        }

        [DataMember]
        public string BackupServer
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime.MinValue when not set. LastBackupStatus next to it is a raw int.
        /// </summary>
        [DataMember]
        public DateTime LastBackupTime
        {
            get;
            set;
        }

        [DataMember]
        public int LastBackupStatus
        {
            get;
            set;
        }

        [DataMember]
        public string Subnet
        {
            get;
            set;
        }

        [DataMember]
        public string IPAddress
        {
            get;
            set;
        }

        [DataMember()]
        public int NodeTier
        {
            get;
            set;
        }

        /// <summary>
        /// AgentTypeFlags has type AgentType, and no bit testing happens in this class.
        /// </summary>
        [DataMember()]
        public AgentType AgentTypeFlags
        {
            get;
            set;
        }

        [DataMember()]
        public int MajorVersion
        {
            get;
            set;
        }

        [DataMember()]
        public int MinorVersion
        {
            get;
            set;
        }
    }
}
