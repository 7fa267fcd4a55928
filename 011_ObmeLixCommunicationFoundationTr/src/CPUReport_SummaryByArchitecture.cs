/*
 * Holds one DataWidth value and the Count of items reported with it, as a serializable summary
 * row.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class CPUReport_SummaryByArchitecture
    {
        [DataMember]
        public Int32 DataWidth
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
