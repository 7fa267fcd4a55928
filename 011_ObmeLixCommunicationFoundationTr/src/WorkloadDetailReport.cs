/*
 * Groups a list of WorkloadReportByMachine entries under a BranchName and BackupServer for data
 * contract serialization.
 */
using System.Collections.Generic;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class WorkloadDetailReport
    {
        [System.Runtime.Serialization.DataMember()]
        public string BranchName { get; set; }

        private string _BackupServer;

        [System.Runtime.Serialization.DataMember()]
        public string BackupServer
        {
            get { return _BackupServer; }
            set { _BackupServer = value; }
        }

        /// <summary>
        /// Starts as an empty list so new objects can Add at once. DataContractSerializer skips
        /// initializers, so a deserialized object gets whatever list the payload holds, or null if
        /// it is absent.
        /// </summary>
        private List<WorkloadReportByMachine> _ReportByMachine = new List<WorkloadReportByMachine>();
        [System.Runtime.Serialization.DataMember()]
        public List<WorkloadReportByMachine> ReportByMachine
        {
            get { return _ReportByMachine; }
            set { _ReportByMachine = value; }
        }

    }
}
