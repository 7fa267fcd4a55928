/*
 * Describes a page of results as a 64-bit start position and item count.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class PagingInfo
    {
        [DataMember]
        public Int64 StartNumber { get; set; }
        [DataMember]
        public Int64 Count { get; set; }
    }
}
