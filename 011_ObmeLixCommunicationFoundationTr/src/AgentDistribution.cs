/*
 * Pairs MajorVersion and MinorVersion with a Count as a serializable row of three ints.
 * AgentDistributionWithBuildNum has the same shape plus BuildNum.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract]
    public class AgentDistribution
    {
        [System.Runtime.Serialization.DataMember()]
        public int MajorVersion
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int MinorVersion
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int Count
        {
            get;
            set;
        }        
    }
}
