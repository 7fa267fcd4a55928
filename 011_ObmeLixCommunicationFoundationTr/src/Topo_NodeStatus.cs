/*
 * Pairs a node name with a raw int status and a start time; nothing here maps the status to an
 * enum.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class Topo_NodeStatus
    {
        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }
    }
}
