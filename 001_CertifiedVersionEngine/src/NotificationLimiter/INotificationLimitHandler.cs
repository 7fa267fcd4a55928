using CertifiedVersionEngine.DataModel;
using CertifiedVersionEngine.Store;

namespace CertifiedVersionEngine.NotificationLimiter
{
    /// <summary>
    /// Interface for checking notification rule limits
    /// </summary>
    public interface INotificationLimitHandler
    {
        /// <summary>
        /// Returns if rule has reached notifications limit (notification count >= max notifications)
        /// </summary>
        public bool HasNotificationLimit(PolicyProcedure procedure, PolicyType policyType);
        /// <summary>
        /// Postpones further notifications for the rule with this uuid.
        /// </summary>
        public void RemindMeLater(string uuid, PolicyType policyType);
    }
}
