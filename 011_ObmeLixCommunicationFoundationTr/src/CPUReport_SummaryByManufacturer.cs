/*
 * Holds one Manufacturer string and the Count of items reported with it, as a serializable summary
 * row.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class CPUReport_SummaryByManufacturer
    {
        [DataMember]
        public string Manufacturer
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
