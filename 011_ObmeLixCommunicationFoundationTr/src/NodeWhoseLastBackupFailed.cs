/*
 * Describes one node entry, tagged with BranchID and BranchName, for data contract serialization:
 * a failure time, throughput, failure count, days since last success, the job name and id, and a
 * MakeupJobStatus. Most properties wrap explicit private fields, but the DataMember attributes sit
 * on the properties, so the wire names are the property names.
 */
using System;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class NodeWhoseLastBackupFailed
    {
        [System.Runtime.Serialization.DataMember()]
        public long BranchID { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string BranchName { get; set; }

        /// <summary>
        /// Only the property is serialized. Renaming this field changes nothing on the wire;
        /// renaming NodeName does.
        /// </summary>
        private string nodeName;
        [System.Runtime.Serialization.DataMember()]
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when not set.
        /// </summary>
        private DateTime failureTime;
        [System.Runtime.Serialization.DataMember()]
        public DateTime FailureTime
        {
            get { return failureTime; }
            set { failureTime = value; }
        }

        private double throughput;
        [System.Runtime.Serialization.DataMember()]
        public double Throughput
        {
            get { return throughput; }
            set { throughput = value; }
        }

        private int failureCount;
        [System.Runtime.Serialization.DataMember()]
        public int FailureCount
        {
            get { return failureCount; }
            set { failureCount = value; }
        }

        private int daysSinceLastSuccess;
        [System.Runtime.Serialization.DataMember()]
        public int DaysSinceLastSuccess
        {
            get { return daysSinceLastSuccess; }
            set { daysSinceLastSuccess = value; }
        }

        private string jobName;
        [System.Runtime.Serialization.DataMember()]
        public string JobName
        {
            get { return jobName; }
            set { jobName = value; }
        }

        /// <summary>
        /// JobId is an int while BranchID is a long, so values above 2147483647 fit only the
        /// latter.
        /// </summary>
        private int jobId;
        [System.Runtime.Serialization.DataMember()]
        public int JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        /// <summary>
        /// The property shares its name with its type, MakeupJobStatus, which C# allows.
        /// </summary>
        private MakeupJobStatus makeupJobStatus;
        [System.Runtime.Serialization.DataMember()]
        public MakeupJobStatus MakeupJobStatus
        {
            get { return makeupJobStatus; }
            set { makeupJobStatus = value; }
        }
    }
}
