/*
 * Holds one branch's sync time and its retry policy: a maximum retry count and a retry interval.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BranchSetting
    {
        [DataMember]
        public DateTime SyncTime { get; set; }
        [DataMember]
        public Int32 MaxRetryCount { get; set; }
        [DataMember]
        public Int32 RetryInterval { get; set; }
    }
}
