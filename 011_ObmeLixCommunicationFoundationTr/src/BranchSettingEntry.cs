/*
 * Pairs a branch ID with its BranchSetting, which is the form GDBInfo.settings carries.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BranchSettingEntry
    {
        [DataMember]
        public Int64 BranchID { get; set; }
        [DataMember]
        public BranchSetting Setting { get; set; }
    }
}
