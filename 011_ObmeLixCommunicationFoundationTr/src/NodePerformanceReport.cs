/*
 * Holds one job's performance figures for a node: job id, start, end and exec times, status,
 * description, throughput per minute, total time in seconds, rate of change and two kilobyte
 * totals. Every property reads and writes a private field with no computation. Derived figures
 * such as throughput must therefore be filled in by whoever builds the object.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class NodePerformanceReport
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        #region Member variables

        private int jobId;
        private string nodeName;
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// totalKb is an int and totalKbs a long; both are serialized separately and nothing here
        /// keeps them in step.
        /// </summary>
        private int totalKb;
        private int status;
        private DateTime execTime;
        private string jobDescription;
        /// <summary>
        /// throughputPerMin and totalTimeInSecs are decimals and are not computed from the start
        /// and end times; a sender sets each directly.
        /// </summary>
        private decimal throughputPerMin;
        private long totalKbs;
        private decimal totalTimeInSecs;

        private double rateOfChange;

        #endregion



        #region property definitions

        /// <summary>
        /// DataMember sits on the properties, so the private fields above are serialized only
        /// through them, under the property names.
        /// </summary>
        [DataMember]
        public int JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        [DataMember]
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        [DataMember]
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        [DataMember]
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        [DataMember]
        public int TotalKb
        {
            get { return totalKb; }
            set { totalKb = value; }
        }

        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        [DataMember]
        public DateTime ExecTime
        {
            get { return execTime; }
            set { execTime = value; }
        }

        [DataMember]
        public string JobDescription
        {
            get { return jobDescription; }
            set { jobDescription = value; }
        }

        [DataMember]
        public decimal ThroughputPerMin
        {
            get { return throughputPerMin; }
            set { throughputPerMin = value; }
        }

        [DataMember]
        public long TotalKbs
        {
            get { return totalKbs; }
            set { totalKbs = value; }
        }

        [DataMember]
        public decimal TotalTimeInSecs
        {
            get { return totalTimeInSecs; }
            set { totalTimeInSecs = value; }
        }

        [DataMember]
        public double RateOfChange
        {
            get { return rateOfChange; }
            set { rateOfChange = value; }
        }

        #endregion
    }
}
