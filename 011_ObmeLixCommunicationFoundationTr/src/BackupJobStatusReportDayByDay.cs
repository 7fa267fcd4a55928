/*
 * Holds a JobStatus, an int count and a DateTime as a data contract. Each property reads and
 * writes its own private field with no checks, and the DataMember attributes on the properties
 * decide what is serialized.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BackupJobStatusReportDayByDay
    {
        private JobStatus _jobStatus;
        private int _count;
        private DateTime _date;
        
        [DataMember]
        public JobStatus JobStatus
        {
            get { return _jobStatus; }
            set { _jobStatus = value; }
        }
        [DataMember]
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        [DataMember]
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
    }
}
