using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    //http://msdn.microsoft.com/en-us/library/windows/desktop/aa363645(v=vs.85).aspx
    [Flags]
    public enum LogSeverity
    {
        /// <summary>
        /// Values are distinct bits so they can be combined, e.g. Warning | Error gives 6.
        /// </summary>
        Message = 0x00000001,
        Warning = 0x00000002,
        Error = 0x00000004,

        // Other names the callers use: an alias has the value of the member it names.
        Information = Message,
    }
    /// <summary>
    /// Members without explicit values follow Time, so BranchName is 1 and Severity is 2;
    /// reordering changes the wire value.
    /// </summary>
    public enum LogSortColumn
    {
        Time = 0,
        BranchName, 
        Severity,

        // Other names the callers use: an alias has the value of the member it names.
        DateTime = Time,
        BranchSite = BranchName,
    }
    [DataContract]
    public class MessageLog
    {
        [DataMember]
        public Int64    ID { get; set; }
        [DataMember]
        public Int64    BranchID { get; set; }
        [DataMember]
        public string   BranchName { get; set; }
        [DataMember]
        public LogSeverity Severity { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public DateTime DateTime { get; set; }
    }
}
