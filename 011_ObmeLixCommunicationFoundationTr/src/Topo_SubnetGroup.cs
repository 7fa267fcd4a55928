/*
 * Pairs a subnet string with an int count as a data contract.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class Topo_SubnetGroup
    {
        [DataMember]
        public string Subnet { get; set; }

        [DataMember]
        public int Count { get; set; }
    }
}
