/*
 * Carries a BranchName, BackupServer, an ElapsedMinutes long and a TotalGB double for data
 * contract serialization, and derives from Base.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class WorkloadReport:Base
    {
        [System.Runtime.Serialization.DataMember()]
        public string BranchName { get; set; }

        private string _BackupServer;
        
        /// <summary>
        /// DataMember is on the property, so the wire name is BackupServer, not _BackupServer.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string BackupServer 
        {
            get{return _BackupServer;}
            set { _BackupServer = value; }    
        }

        /// <summary>
        /// ElapsedMinutes is a long, so only whole numbers fit. TotalGB is a double and keeps
        /// fractions.
        /// </summary>
        private long _ElapsedMinutes;
        [System.Runtime.Serialization.DataMember()]
        public long ElapsedMinutes
        {
            get { return _ElapsedMinutes; }
            set { _ElapsedMinutes = value; }    
        }

        private double _TotalGB;
        [System.Runtime.Serialization.DataMember()]
        public double TotalGB
        {
            get { return _TotalGB; }
            set { _TotalGB = value; }
        }
    }
}
