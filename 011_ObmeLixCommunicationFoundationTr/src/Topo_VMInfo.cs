/*
 * Describes one VM for data contract serialization with VMName, VMType, PhysicalMachine,
 * VirtualCenter and VCBProxy. It shares NodeTier, AgentTypeFlags, MajorVersion, MinorVersion,
 * LastBackupTime and LastBackupStatus with Topo_NodeInfo, but its backup server member is named
 * LastBackupServer rather than BackupServer. The two are separate types, not related by
 * inheritance.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract()]
    public class Topo_VMInfo
    {
        [DataMember]
        public string VMName
        {
            get;
            set;
        }

        /// <summary>
        /// The property shares its name with its type, VMType, which C# allows.
        /// </summary>
        [DataMember]
        public VMType VMType
        {
            get;
            set;
        }

        [DataMember]
        public string PhysicalMachine
        {
            get;
            set;
        }

        [DataMember]
        public string VirtualCenter
        {
            get;
            set;
        }

        [DataMember]
        public string VCBProxy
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

        [DataMember()]
        public string LastBackupServer
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime.MinValue when not set.
        /// </summary>
        [DataMember()]
        public DateTime LastBackupTime
        {
            get;
            set;
        }

        [DataMember()]
        public int LastBackupStatus
        {
            get;
            set;
        }
    }
}
