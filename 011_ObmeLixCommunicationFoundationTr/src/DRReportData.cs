/*
 * Carries CountOfNodesWithDR and CountOfNodesWithoutDR as two ints in one serializable result;
 * both start at 0.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class DRReportData
    {
        [DataMember]
        public int CountOfNodesWithDR
        {
            get;
            set;
        }

        [DataMember]
        public int CountOfNodesWithoutDR
        {
            get;
            set;
        }
    }
}
