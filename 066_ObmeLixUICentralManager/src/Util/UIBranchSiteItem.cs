/*
 * Wraps a branch site transfer object and its settings in a view model that raises PropertyChanged
 * for data binding. Most properties read and write straight through the two private transfer
 * objects, while the sync date, the sync time and the license flag live in fields of their own.
 * UpdateData copies an incoming pair of transfer objects through the property setters, so
 * listeners hear mainly about values that change. Computed properties such as StatusDescription,
 * BranchVersion and LicenseStatus are rebuilt on every read. Static helpers reduce a raw site
 * status and a last connection time to a summary status and its localized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ComponentModel;

namespace ObmeLix.UI.CentralManager.Util
{
    /// <summary>
    /// The summary categories for a branch site, produced from a raw site status by
    /// StatusToStatisticsStatus. StatisticsStatusToString maps None to the localized all text.
    /// </summary>
    public enum StatisticsStatus
    {
        None,
        Normal,
        NoSynchronized,
        Synchronizing,
        Suspend,
        IncrementalSynchronizing,
        NotUpdated,

        // Other names the callers use: an alias has the value of the member it names.
        All = None,
    }

    public class UIBranchSiteItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Compared in LicenseStatus: a pass or fail result is shown only for a branch whose
        /// four-part version compares above this two-part 13.0 value.
        /// </summary>
        public static readonly Version CompatibleVersion = new Version(13, 0);

        #region Properties

        /// <summary>
        /// Backing store for the site properties. Only the constructors assign it, so it is never
        /// null, and the setters write into it instead of keeping the objects passed to UpdateData.
        /// </summary>
        BranchSite bs;
        /// <summary>
        /// Backing store for the retry settings, also created in each constructor. The sync date
        /// and time are copied out of the incoming setting into their own fields rather than stored
        /// here.
        /// </summary>
        BranchSetting setting;

        #region BranchSite Properties
        /// <summary>
        /// ID
        /// </summary>
        public long ID
        {
            get
            {
                return bs.ID;
            }
            set
            {
                // The equality check keeps UpdateData from raising notifications for values that
                // did not change. Most setters below follow the same pattern.
                if (bs.ID != value)
                {
                    bs.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Branch Name
        /// </summary>
        public string Name
        {
            get
            {
                return bs.Name;
            }
            set
            {
                if (bs.Name != value)
                {
                    bs.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Server Name
        /// </summary>
        public string ServerName
        {
            get
            {
                return bs.ServerName;
            }
            set
            {
                if (bs.ServerName != value)
                {
                    bs.ServerName = value;
                    OnPropertyChanged("ServerName");
                }
            }
        }

        /// <summary>
        /// IP address
        /// </summary>
        public string IP
        {
            get
            {
                return bs.IP;
            }
            set
            {
                if (bs.IP != value)
                {
                    bs.IP = value;
                    OnPropertyChanged("IP");
                }
            }
        }

        public string Location
        {
            get
            {
                return bs.Location;
            }
            set
            {
                if (bs.Location != value)
                {
                    bs.Location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        public string Contact
        {
            get
            {
                return bs.Contact;
            }
            set
            {
                if (bs.Contact != value)
                {
                    bs.Contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }

        public string Description
        {
            get
            {
                return bs.Description;
            }
            set
            {
                if (bs.Description != value)
                {
                    bs.Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public BranchSiteStatus Status
        {
            get
            {
                return bs.Status;
            }
            set
            {
                if (bs.Status != value)
                {
                    bs.Status = value;
                    OnPropertyChanged("Status");
                    // StatusDescription is derived from Status, so bindings to it must also be
                    // told to refresh.
                    OnPropertyChanged("StatusDescription");
                }
            }
        }

        public string StatusDescription
        {
            get
            {
                // Works in two steps: the raw status plus the last connection time is reduced to a
                // summary status, which is then turned into localized text. A status with no
                // mapping makes this getter throw NotImplementedException.
                return StatisticsStatusToString(StatusToStatisticsStatus(Status, LastConnection));
            }
        }

        public DateTime LastConnection
        {
            get
            {
                return bs.LastConnection;
            }
            set
            {
                // This setter has no equality check, so every assignment, including each
                // UpdateData call, raises both notifications. StatusDescription is raised because
                // the 48-hour rule depends on this value.
                bs.LastConnection = value;
                OnPropertyChanged("LastConnection");
                OnPropertyChanged("StatusDescription");
            }
        }

        public string Comments
        {
            get
            {
                return bs.Comments;
            }
            set
            {
                if (bs.Comments != value)
                {
                    bs.Comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        public string Email
        {
            get
            {
                return bs.Email;
            }
            set
            {
                if (bs.Email != value)
                {
                    bs.Email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        public int UTCOffset
        {
            get
            {
                return bs.UTCOffset;
            }
            set
            {
                if (bs.UTCOffset != value)
                {
                    bs.UTCOffset = value;
                    OnPropertyChanged("UTCOffset");
                }
            }
        }

        public long[] GroupIDs
        {
            get
            {
                return bs.GroupIDs;
            }
            set
            {
                // Replacing null with null is the only case that returns without a comparison.
                // Going from null to an array, or from an array to null, always notifies.
                if (bs.GroupIDs == null && value == null)
                {
                    return;
                }

                // Arrays of equal length are compared by membership, so order does not matter.
                // Replacing [1, 2] with [2, 1] stores nothing and raises nothing. Replacing [1, 2]
                // with [1, 3] stops at 2, stores the new array and notifies once.
                if (bs.GroupIDs != null && value != null && bs.GroupIDs.Length == value.Length)
                {
                    foreach (long groupid in bs.GroupIDs)
                    {
                        if (!value.Contains(groupid))
                        {
                            bs.GroupIDs = value;
                            OnPropertyChanged("GroupIDs");
                            break;
                        }
                    }
                }
                else
                {
                    bs.GroupIDs = value;
                    OnPropertyChanged("GroupIDs");
                }
            }
        }
        #endregion

        /// <summary>
        /// Timer sync time
        /// </summary>
        private DateTime _syncDate;
        public DateTime SyncDate
        {
            get
            {
                return _syncDate;
            }
            set
            {
                // Only the calendar day is compared and kept, with the time of day zeroed. Two
                // values on the same day at different hours therefore count as equal.
                if (_syncDate.Year != value.Year || _syncDate.Month != value.Month || _syncDate.Day != value.Day)
                {
                    _syncDate = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
                    OnPropertyChanged("SyncDate");
                }
            }
        }

        /// <summary>
        /// Timer sync time
        /// </summary>
        private DateTime _syncTime;
        public DateTime SyncTime
        {
            get
            {
                return _syncTime;
            }
            set
            {
                if (_syncTime.Hour != value.Hour || _syncTime.Minute != value.Minute || _syncTime.Second != value.Second)
                {
                    // Only hour, minute and second survive, placed on DateTime's minimum date. A
                    // time of 13:45:30.250 is stored as 13:45:30, with the milliseconds dropped.
                    _syncTime = new DateTime(1, 1, 1, value.Hour, value.Minute, value.Second);
                    OnPropertyChanged("SyncTime");
                }
            }
        }

        /// <summary>
        /// Maximum of Manual sync retry count
        /// </summary>
        public int MaxRetryCount
        {
            get
            {
                return setting.MaxRetryCount;
            }
            set
            {
                if (setting.MaxRetryCount != value)
                {
                    setting.MaxRetryCount = value;
                    OnPropertyChanged("MaxRetryCount");
                }
            }
        }

        /// <summary>
        /// Retry interval(second) when sync
        /// </summary>
        public int RetryInterval
        {
            get
            {
                return setting.RetryInterval;
            }
            set
            {
                if (setting.RetryInterval != value)
                {
                    setting.RetryInterval = value;
                    OnPropertyChanged("RetryInterval");
                }
            }
        }

        public CombinedVersion BranchVersion
        {
            get
            {
                // A new CombinedVersion is built on each read, so changing the returned object
                // does not write back to the site. Change MajorVersion or MinorVersion instead.
                return new CombinedVersion(bs.MajorVersion, bs.MinorVersion);
            }
        }

        public int MajorVersion
        {
            get
            {
                return bs.MajorVersion;
            }
            set
            {
                if (bs.MajorVersion != value)
                {
                    bs.MajorVersion = value;
                    // Raises BranchVersion, the computed pair built from both parts, rather than
                    // its own name; the MinorVersion setter does the same.
                    OnPropertyChanged("BranchVersion");
                }
            }
        }

        public int MinorVersion
        {
            get
            {
                return bs.MinorVersion;
            }
            set
            {
                if (bs.MinorVersion != value)
                {
                    bs.MinorVersion = value;
                    OnPropertyChanged("BranchVersion");
                }
            }
        }

        /// <summary>
        /// Servide pack
        /// </summary>
        public int ServicePack
        {
            get
            {
                return bs.ServicePack;
            }
            set
            {
                if (bs.ServicePack != value)
                {
                    bs.ServicePack = value;
                    OnPropertyChanged("ServicePack");
                }
            }
        }

        public int BuildNumber
        {
            get
            {
                return bs.BuildNumber;
            }
            set
            {
                if (bs.BuildNumber != value)
                {
                    bs.BuildNumber = value;
                    OnPropertyChanged("BuildNumber");
                }
            }
        }

        private bool _isLicensed;
        public bool IsLicensed
        {
            get
            {
                return _isLicensed;
            }
            set
            {
                if (value != _isLicensed)
                {
                    _isLicensed = value;
                    OnPropertyChanged("IsLicensed");
                    // LicenseStatus depends on this flag, so its text is refreshed too. UpdateData
                    // does not set the flag, so it keeps its value across updates.
                    OnPropertyChanged("LicenseStatus");
                }
            }
        }

        public string LicenseStatus
        {
            get
            {
                // ServicePack fills the revision slot of System.Version. The Version constructor
                // throws ArgumentOutOfRangeException if any of the four parts is negative.
                Version branchVersion = new Version(MajorVersion, MinorVersion, BuildNumber, ServicePack);
                // A two-part Version has undefined build and revision, which compare lower than
                // any defined value. So 13.0 with build 0 and service pack 0 already counts as
                // greater, while 12.9 yields the not-applicable text whatever IsLicensed holds.
                if (branchVersion > CompatibleVersion)
                {
                    return _isLicensed ? Resource.WPFCentralManager.LicenseCheck_Pass : Resource.WPFCentralManager.LicenseCheck_Fail;
               }
                else
                {
                    return Resource.WPFCentralManager.String_NA;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Skips raising the event when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with new transfer objects, so the pass-through properties can be read before any
        /// UpdateData call.
        /// </summary>
        public UIBranchSiteItem()
        {
            bs = new BranchSite();
            setting = new BranchSetting();
        }

        /// <summary>
        /// Update data from transfer objects
        /// </summary>
        public UIBranchSiteItem(BranchSite bs, BranchSetting setting)
        {
            // Fresh backing objects are created and filled field by field through UpdateData, so
            // the transfer objects passed in are not held by this item.
            this.bs = new BranchSite();
            this.setting = new BranchSetting();
            UpdateData(bs, setting);
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Update data according to transfer objects
        /// </summary>
        public void UpdateData(BranchSite bs, BranchSetting setting)
        {
            // Throws before any property is touched, so a null argument leaves the item unchanged.
            if (bs == null || setting == null)
                throw new ArgumentNullException();

            // Each assignment goes through its property setter, so listeners hear only about
            // values that differ from the current ones. LastConnection is the exception, since it
            // notifies on every assignment.
            this.ID = bs.ID;
            this.Name = bs.Name;
            this.ServerName = bs.ServerName;
            this.IP = bs.IP;
            this.Location = bs.Location;
            this.Contact = bs.Contact;
            this.Description = bs.Description;
            this.Status = bs.Status;
            this.LastConnection = bs.LastConnection;
            this.Comments = bs.Comments;
            this.Email = bs.Email;
            this.UTCOffset = bs.UTCOffset;
            this.GroupIDs = bs.GroupIDs;
            // The setting's single SyncTime value is split here: the date part goes to SyncDate
            // and the time of day to SyncTime.
            this.SyncDate = setting.SyncTime;
            this.SyncTime = setting.SyncTime;
            this.MaxRetryCount = setting.MaxRetryCount;
            this.RetryInterval = setting.RetryInterval;

            this.MajorVersion = bs.MajorVersion;
            this.MinorVersion = bs.MinorVersion;
            this.ServicePack = bs.ServicePack;
            this.BuildNumber = bs.BuildNumber;
        }

        public void AddToGroup(long groupID)
        {
            // A site without groups gets a one-element array, which always notifies because the
            // old value was null.
            if (GroupIDs == null)
            {
                GroupIDs = new long[]{groupID};
            }
            else
            {
                List<long> idlist = GroupIDs.ToList();
                bool raisePropChanged = false;
                // An ID that is already present changes nothing. Otherwise the longer array goes
                // through the GroupIDs setter, whose length check makes it notify.
                if (!idlist.Contains(groupID))
                {
                    idlist.Add(groupID);
                    raisePropChanged = true;
                }

                if (raisePropChanged)
                {
                    GroupIDs = idlist.ToArray();
                }
            }
        }

        public void RemoveGroupID(long groupid)
        {
            if (GroupIDs != null)
            {
                IList<long> idlist = GroupIDs.ToList();
                bool raisePropChanged = false;
                // List.Remove drops only the first match, so if an ID appears twice one copy
                // remains. An ID that is not present leaves the array and the listeners untouched.
                if (idlist.Contains(groupid))
                {
                    idlist.Remove(groupid);
                    raisePropChanged = true;
                }

                if (raisePropChanged)
                {
                    GroupIDs = idlist.ToArray();
                }
            }
        }

        public static bool IsLongTimeNoUpdate(DateTime lastConnectionTime)
        {
            const double NoUpdateTimeLimit = 48;

            // Compares against local DateTime.Now with a strict greater-than. A connection 50
            // hours ago counts as too long, while one exactly 48 hours ago does not.
            return (DateTime.Now - lastConnectionTime).TotalHours > NoUpdateTimeLimit;
        }

        public static StatisticsStatus StatusToStatisticsStatus(BranchSiteStatus status, DateTime lastConnectionTime)
        {
            switch (status)
            {
                case BranchSiteStatus.NoSynchronized:
                    return StatisticsStatus.NoSynchronized;

                case BranchSiteStatus.Synchronizing:
                // Register is reported in the same category as Synchronizing.
                case BranchSiteStatus.Register:
                    return StatisticsStatus.Synchronizing;

                case BranchSiteStatus.Normal:
                    // A normal site that has not connected for more than 48 hours is reported as
                    // NotUpdated instead of Normal.
                    if (IsLongTimeNoUpdate(lastConnectionTime))
                    {
                        return StatisticsStatus.NotUpdated;
                    }
                    else
                    {
                        return StatisticsStatus.Normal;
                    }

                case BranchSiteStatus.Suspend:
                case BranchSiteStatus.Unregister:
                // Unregister and Error are both folded into Suspend.
                case BranchSiteStatus.Error:
                    return StatisticsStatus.Suspend;

                case BranchSiteStatus.IncSynchronizing:
                    return StatisticsStatus.IncrementalSynchronizing;

                // Any other status throws, and the exception also escapes the StatusDescription
                // getter.
                default:
                    throw new NotImplementedException();
            }
        }

        public static string StatisticsStatusToString(StatisticsStatus status)
        {
            switch (status)
            {
                // None shares its value with All, so both produce the all text.
                case StatisticsStatus.None:
                    return Resource.WPFCentralManager.String_All;
                case StatisticsStatus.Normal:
                    return Resource.WPFCentralManager.BranchCategory_Desc_WorkNormally;

                case StatisticsStatus.NoSynchronized:
                    return Resource.WPFCentralManager.BranchCategory_Desc_RegisteredNoDataSync;

                case StatisticsStatus.Synchronizing:
                    return Resource.WPFCentralManager.BranchCategory_Desc_SyncData;

                case StatisticsStatus.Suspend:
                    return Resource.WPFCentralManager.BranchCategory_Desc_Suspended;

                case StatisticsStatus.IncrementalSynchronizing:
                    return Resource.WPFCentralManager.BranchCategory_Desc_IncreSync;

                case StatisticsStatus.NotUpdated:
                    return Resource.WPFCentralManager.BranchCategory_Desc_NotUpdated;

                // Only values outside the declared members reach this throw, since each of the
                // seven members has a case above.
                default:
                    throw new NotImplementedException();
            }
        }

        #endregion
    }
}
