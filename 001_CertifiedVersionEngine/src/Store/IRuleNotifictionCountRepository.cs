using CertifiedVersionEngine.DataModel;
using System;

namespace CertifiedVersionEngine.Store
{
    /// <summary>
    /// The numbers are stored as INTEGER in RuleNotifications; changing them breaks stored rows.
    /// </summary>
    public enum PolicyType
    {
        OperatingSystem = 0,
        DatabaseServer = 1,
        DatabaseClient = 2,
    }
    /// <summary>
    /// Notification state is keyed on product, version, policy type and rule uuid, which is the
    /// table's composite key.
    /// </summary>
    public interface IRuleNotificationRepository
    {
        /// <summary>
        /// Increment notification count for specific product, product version, and rule uuid combination
        /// </summary>
        public void IncrementNotificationCount(PolicyProcedure procedure, PolicyType policyType);

        /// <summary>
        /// Get notification count for specific product, product version, and rule uuid combination
        /// </summary>
        public int GetNotificationCount(string uuid, PolicyType policyType);

        /// <summary>
        /// Set notification to 'muted' state
        /// </summary>
        public void MuteNotifications(string uuid, PolicyType policyType);

        /// <summary>
        /// Delete notification data for a specific policy
        /// </summary>
        public void DeleteNotifications(string uuid, PolicyType policyType);

        /// <summary>
        /// Get last notification timestamp a rule for a specific product, product version and rule uuid combination
        /// </summary>
        public DateTime GetLastNotificationTimeStamp(string uuid, PolicyType policyType);

        /// <summary>
        /// Get muted timestamp for a specific product, product version and rule uuid combination
        /// </summary>
        public DateTime GetMutedTimestamp(string uuid, PolicyType policyType);
    }
}
