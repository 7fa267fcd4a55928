/*
 * Holds one NumberOfCPUs value and the Count of items with it, as a serializable summary row.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class CPUReport_SummaryByNumOfCPUs
    {
        [DataMember]
        public int NumberOfCPUs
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
    }
}
