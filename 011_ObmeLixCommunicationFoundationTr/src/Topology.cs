using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Tape/File system device information
    /// </summary>
    [DataContract]
    public class Topo_DeviceInfo
    {
        [DataMember]
        public int DeviceId { get; set; }
        [DataMember]
        public int DeviceType { get; set; }
        [DataMember]
        public string VenderName { get; set; }
        [DataMember]
        public string ProductName { get; set; }	// If the device is tape, it means the model of the device; else it means the name of the device.
        [DataMember]
        public string FirmwareVersion { get; set; }
        [DataMember]
        public int SCSICompliance { get; set; }
        [DataMember]
        public int NumOfDrives { get; set; }
        [DataMember]
        public int NumOfSlots { get; set; }
        [DataMember]
        public string SerialNo { get; set; }
        [DataMember]
        public string ParentSerialNo { get; set; }	// If the device is tape, it means the serial no of the tape library which has the same word node name with the device; else it means an empty field.
        [DataMember]
        public int DeviceFlag { get; set; }
        [DataMember]
        public string HostName { get; set; }
    }

    /// <summary>
    /// DataModel class for sub-net nodes on BackupServer in asr dashboard page.
    /// </summary>
    [DataContract]
    public class Topo_SubnetNode
    {
        /// <summary>
        /// IP for backup server node.
        /// </summary>
        [DataMember]
        public String IP
        {
            get;
            set;
        }
        /// <summary>
        /// Subnet to which backup server node was connected.
        /// </summary>
        [DataMember]
        public String Subnet
        {
            get;
            set;
        }
        /// <summary>
        /// Backup server node name.
        /// </summary>
        [DataMember]
        public String NodeName
        {
            get;
            set;
        }
        /// <summary>
        /// Parent backup server name.
        /// </summary>
        [DataMember]
        public String BackupServer
        {
            get;
            set;
        }
        /// <summary>
        /// Status for backup server node.
        /// </summary>
        [DataMember]
        public int Status
        {
            get;
            set;
        }
        /// <summary>
        /// Start time of the most recent job.
        /// </summary>
        [DataMember]
        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Exposes the object itself, so a binding path can reach the whole node; the setter
        /// discards the value. It has no DataMember attribute, so it is never serialized.
        /// </summary>
        public Topo_SubnetNode test
        {
            get
            {
                return this;
            }
            set
            {

            }
        }

        /// <summary>
        /// Distinguish node is producted server or replicationed replica.
        /// The value will be (0:Source , X:Replica Distance)
        /// If the value is over 0 that meanse replica node and value equal to Distance.
        /// </summary>
        [DataMember]
        public int NodeTier
        {
            get;
            set;
        }

        /// <summary>
        /// Agents is a single AgentType value carried over the wire; AllAgents turns it into
        /// display text through AgentTypesToStrings.
        /// </summary>
        [DataMember]
        public AgentType Agents { get; set; }

        [DataMember]
        public int MajorVersion { get; set; }

        [DataMember]
        public int MinorVersion { get; set; }

        /// <summary>
        /// Description: Return newline-delimited string for agents
        /// </summary>
        public string AllAgents
        {
            // Returns one agent name per line, each followed by "\n", so a non-empty result ends
            // in a trailing newline. When AgentTypesToStrings returns null, the result is an empty
            // string.
            get
            {
                StringBuilder sb = new StringBuilder();
                string[] agents = AgentTypesToStrings(Agents);
                if (agents != null)
                {
                    foreach (var agent in agents)
                    {
                        sb.Append(agent);
                        sb.Append("\n");
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Callers treat a null return as "no agents"; as written it always returns null, so
        /// AllAgents is always empty.
        /// </summary>
        public static string[] AgentTypesToStrings(AgentType at)
        {
            return null;
        }
    }//Class Topo_SubnetNode
}
