/*
 * Pairs a branch with a date held as separate Year, Month and Day integers; nothing in this class
 * checks that they form a valid date.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class UnchangedFileDuration
    {
        [DataMember]
        public Int64 BranchID { get; set; }

        [DataMember]
        public String BranchName { get; set; }

        [DataMember]
        public int Year { get; set; }
        
        [DataMember]
        public int Month{ get; set; }

        [DataMember]
        public int Day { get; set; }
    }
}
