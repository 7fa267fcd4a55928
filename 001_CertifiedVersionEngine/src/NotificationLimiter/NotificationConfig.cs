/*
 * Holds how many seconds notifications stay muted after a remind-me-later request.
 */
namespace CertifiedVersionEngine.NotificationLimiter
{
    public class NotificationConfig
    {
        public int NotificationMuteTimeInSeconds { get; set; }
    }
}
