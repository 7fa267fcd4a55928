/*
 * Pairs a JobStatus with an int count for serialization. The properties wrap private fields, and
 * only the properties carry DataMember, so values are serialized under the property names.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BackupJobStatusReport
    {
        private JobStatus _jobStatus;
        private int _count;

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
    }
}
