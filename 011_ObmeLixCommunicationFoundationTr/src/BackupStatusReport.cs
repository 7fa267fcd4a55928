/*
 * Holds nine int counters, one per status, in a data contract that derives from Base. Here the
 * DataMember attributes are on the private fields, not on the public properties, so the serialized
 * names are the lower-case field names. Each property only reads or writes its field, with no
 * checks.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class BackupStatusReport:Base
    {
        /// <summary>
        /// Renaming a field changes its wire name and breaks peers; renaming the matching property
        /// does not.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int active;

        [System.Runtime.Serialization.DataMember()]
        private int finished;

        [System.Runtime.Serialization.DataMember()]
        private int cancelled;

        [System.Runtime.Serialization.DataMember()]
        private int failed;

        [System.Runtime.Serialization.DataMember()]
        private int incomplete;

        [System.Runtime.Serialization.DataMember()]
        private int idle;

        [System.Runtime.Serialization.DataMember()]
        private int waiting;

        /// <summary>
        /// notAttemptFail and notAttempt are independent counters. Nothing here sums them or keeps
        /// one within the other.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private int notAttemptFail;

        [System.Runtime.Serialization.DataMember()]
        private int notAttempt;
       

        /// <summary>
        /// The properties have no DataMember, so serialization sees only the fields above. Adding
        /// one here would send the value twice, under two names.
        /// </summary>
        public int Waiting
        {
            get { return waiting; }
            set { waiting = value; }
        }
 
        public int Idle
        {
            get { return idle; }
            set { idle = value; }
        }

        public int Incomplete
        {
            get { return incomplete; }
            set { incomplete = value; }
        }

        public int Failed
        {
            get { return failed; }
            set { failed = value; }
        }

        public int Cancelled
        {
            get { return cancelled; }
            set { cancelled = value; }
        }

        public int Finished
        {
            get { return finished; }
            set { finished = value; }
        }

        public int Active
        {
            get { return active; }
            set { active = value; }
        }

        public int NotAttemptFail
        {
            get { return notAttemptFail; }
            set { notAttemptFail = value; }
        }

        public int NotAttempt
        {
            get { return notAttempt; }
            set { notAttempt = value; }
        }

       
    }
}
