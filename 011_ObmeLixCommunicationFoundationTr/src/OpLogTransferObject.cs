/*
 * Defines the log query contract: a LogFilter combines PagingInfo for the page, a LogFilterItem
 * for branch selection and severity, and LogSortInfo for column and direction, while
 * LogSearchResult returns one page of MessageLog entries plus the total match count.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class LogSearchResult
    {
        [DataMember]
        public MessageLog[] Logs { get; set; }
        [DataMember]
        public Int64 TotalCount { get; set; }
    }
    [DataContract]
    public class LogSortInfo
    {
        [DataMember]
        public LogSortColumn SortColumn { get; set; }
        [DataMember]
        public Boolean IsASC { get; set; }
    }
    [DataContract]
    public class LogFilterItem
    {
        [DataMember]
        public BranchParameterType SelectionType { get; set; }
        [DataMember]
        public String BranchSelectionID { get; set; }
        /// <summary>
        /// LogSeverity is a flags enum, so one filter can ask for several levels; Warning | Error
        /// is 6.
        /// </summary>
        [DataMember]
        public LogSeverity Severity { get; set; }        
    }
    [DataContract]
    public class LogFilter
    {
        [DataMember]
        public PagingInfo Paging { get; set; }
        [DataMember]
        public LogFilterItem Filter { get; set; }
        [DataMember]
        public LogSortInfo SortInfo { get; set; }
    }
}
