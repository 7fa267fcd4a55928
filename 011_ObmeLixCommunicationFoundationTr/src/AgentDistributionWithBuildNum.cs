/*
 * Holds the same three ints as AgentDistribution plus BuildNum, as its own data contract. The two
 * are separate types with no inheritance between them.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class AgentDistributionWithBuildNum
    {
        [DataMember]
        public int MajorVersion
        {
            get;
            set;
        }

        [DataMember]
        public int MinorVersion
        {
            get;
            set;
        }

        [DataMember]
        public int Count
        {
            get;
            set;
        }

        [DataMember]
        public int BuildNum
        {
            get;
            set;
        }
    }
}
