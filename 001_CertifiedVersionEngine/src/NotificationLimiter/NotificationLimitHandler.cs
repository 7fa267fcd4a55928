/*
 * Decides whether a notification for a policy procedure should be held back. It uses counters and
 * timestamps from a repository keyed by the procedure's Uuid text and the policy type. A
 * notification is held back while a remind-me-later mute lasts, or while the procedure's
 * notification interval since the last notification has not passed. It is also held back once the
 * count goes past the procedure's nag limit. RemindMeLater starts the mute that IsMuted checks.
 */
using CertifiedVersionEngine.Store;
using System;

namespace CertifiedVersionEngine.NotificationLimiter
{
    public class NotificationLimitHandler : INotificationLimitHandler
    {
        private readonly IRuleNotificationRepository _ruleInstanceRepository; 
        private readonly NotificationConfig _notificationConfig;

        public NotificationLimitHandler(IRuleNotificationRepository ruleNotificationRepository,
                                        NotificationConfig notificationConfig)
        {
            _ruleInstanceRepository = ruleNotificationRepository;
            _notificationConfig = notificationConfig;
        }
         
        public bool HasNotificationLimit(DataModel.PolicyProcedure procedure, PolicyType policyType)
        {
            bool hasNotificationLimit = false;

            // An empty Uuid skips every check and the repository, so such procedures are never
            // limited.
            if (procedure.Uuid != Guid.Empty)
            {
                var uuid = procedure.Uuid.ToString();
                if (IsMuted(uuid, policyType) || IsWithinNotificationInterval(procedure, policyType))
                {
                    hasNotificationLimit = true;
                }
                else
                {
                    // The count is raised before the comparison. If the count goes 1, 2, 3, 4 over
                    // calls with NagCount 3, the fourth call returns true. A NagCount of 0 turns
                    // the count limit off.
                    _ruleInstanceRepository.IncrementNotificationCount(procedure, policyType);
                    hasNotificationLimit = procedure.Notification.NagCount != 0u && 
                                           _ruleInstanceRepository.GetNotificationCount(uuid, policyType) > (long)procedure.Notification.NagCount;
                }
            }

            return hasNotificationLimit;
        }

        /// <summary>
        /// Muted while the stored mute time plus the configured seconds is still in the future:
        /// muted at 10:00 with 3600 seconds lasts until 11:00, local time.
        /// </summary>
        private bool IsMuted(string uuid, PolicyType policyType) =>
            _ruleInstanceRepository.GetMutedTimestamp(uuid, policyType).AddSeconds(_notificationConfig.NotificationMuteTimeInSeconds) > DateTime.Now;

        /// <summary>
        /// The interval comes from each procedure, so different procedures can wait different
        /// lengths between notifications.
        /// </summary>
        private bool IsWithinNotificationInterval(DataModel.PolicyProcedure procedure, PolicyType policyType) => 
            _ruleInstanceRepository
            .GetLastNotificationTimeStamp(procedure.Uuid.ToString(), policyType)
            .AddSeconds(procedure.Notification.NotificationIntervalInSeconds) > DateTime.Now;

        public void RemindMeLater(string uuid, PolicyType policyType)
        {
            _ruleInstanceRepository.MuteNotifications(uuid, policyType);
        }
    }
}
