/*
 * Describes a branch site for transfer: its identity, network address, contact details, lifecycle
 * status, last contact time, a four-part version and the IDs of the groups it belongs to.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Members 0 to 8 hold the database and synchronization states, and several later names are
    /// aliases that share one of those values; for a value such as 5, which Enum.ToString name
    /// comes back is not fixed, so code should compare values and not names.
    /// </summary>
    public enum BranchSiteStatus
    {
        DB_Created = 0,
        DB_Transfer = 1,
        Normal = 2,
        Suspend_DB_Created = 3,
        Suspend_DB_Transfer = 4,
        Suspend_Normal = 5,
        Deleted = 6,
        ClearingDB = 7,
        Incremental_Sync = 8,

        // Other names the callers use: an alias has the value of the member it names.
        Suspend = Suspend_Normal,
        Available = Normal,
        AvailableSuspended = Suspend_Normal,
        Synchronizing = DB_Transfer,
        IncSynchronizing = Incremental_Sync,
        NoSynchronized = DB_Created,
        Unregister = Deleted,
        /// <summary>
        /// From here on each name has its own value, running from 9 to 23 without gaps.
        /// </summary>
        NotAvailable_Retry = 9,
        NotAvailable_NotRetry = 10,
        NotAvailable_Retry_Suspended = 11,
        NotAvailable_NotRetry_Suspended = 12,
        Disconnected = 13,
        Downgrading = 14,
        Error = 15,
        NotAuthorized = 16,
        Online = 17,
        Overdue = 18,
        Pending = 19,
        Register = 20,
        TryToBeDisabled = 21,
        Unmanaged = 22,
        Upgrading = 23,
    }

    [DataContract]
    public class BranchSite
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public String UUID { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String ServerName { get; set; }
        [DataMember]
        public String IP { get; set; }
        [DataMember]
        public String Location { get; set; }
        [DataMember]
        public String Contact { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public BranchSiteStatus Status { get; set; }
        [DataMember]
        public DateTime LastConnection { get; set; }
        [DataMember]
        public String Comments { get; set; }
        /// <summary>
        /// The version travels as four separate integers (major, minor, service pack and build),
        /// with no combined form in this class.
        /// </summary>
        [DataMember]
        public Int32 MajorVersion { get; set; }
        [DataMember]
        public Int32 MinorVersion { get; set; }
        [DataMember]
        public Int32 ServicePack { get; set; }
        [DataMember]
        public Int32 BuildNumber { get; set; }
        [DataMember]
        public String Email { get; set; }
        [DataMember]
        public Int32 UTCOffset { get; set; }
        [DataMember]
        public Int64[] GroupIDs { get; set; }
    }
}
