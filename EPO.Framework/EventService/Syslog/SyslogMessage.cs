using System.Globalization;

namespace EPO.Framework.EventService.Syslog
{
    public enum SyslogFacilityEnum
    {
        Kernel = 0,
        User = 1,
        Mail = 2,
        Daemon = 3,
        Auth = 4,
        Syslog = 5,
        Lpr = 6,
        News = 7,
        Uucp = 8,
        Cron = 9,
        AuthPriv = 10,
        Ftp = 11,
        Ntp = 12,
        Audit = 13,
        Alert = 14,
        Clock = 15,
        Local0 = 16,
        Local1 = 17,
        Local2 = 18,
        Local3 = 19,
        Local4 = 20,
        Local5 = 21,
        Local6 = 22,
        Local7 = 23
    }

    /// <summary>
    /// Syslog severities, the most severe first.
    /// </summary>
    public enum SyslogSeverityEnum
    {
        Emergency = 0,
        Alert = 1,
        Critical = 2,
        Error = 3,
        Warning = 4,
        Notice = 5,
        Informational = 6,
        Debug = 7
    }

    /// <summary>
    /// A message the event service acts on: its text and its status (a severity name).
    /// </summary>
    public interface IEventServiceMessage
    {
        string Message { get; }

        string Status { get; }
    }

    /// <summary>
    /// A received syslog message: Text as received, Message without its "&lt;PRI&gt;" part.
    /// </summary>
    public class SyslogMessage : IEventServiceMessage
    {
        /// <summary>
        /// The priority of a message that has none: user.notice (RFC 3164, 4.3.3).
        /// </summary>
        public const int DefaultPriority = 13;

        public string Text { get; set; }

        public string Message { get; set; }

        public SyslogFacilityEnum Facility { get; set; }

        public SyslogSeverityEnum Severity { get; set; }

        public string Status
        {
            get { return Severity.ToString(); }
        }

        public static SyslogMessage Parse(string text)
        {
            text = text.TrimEnd('\r', '\n', '\0');
            int priority = DefaultPriority;
            string message = text;
            int end = text.IndexOf('>');
            if (text.StartsWith("<") && end > 1 && end <= 4 && int.TryParse(text.Substring(1, end - 1), NumberStyles.None, CultureInfo.InvariantCulture, out priority))
            {
                message = text.Substring(end + 1);
            }
            else
            {
                priority = DefaultPriority;
            }
            return new SyslogMessage { Text = text, Message = message, Facility = (SyslogFacilityEnum)(priority / 8), Severity = (SyslogSeverityEnum)(priority % 8) };
        }
    }
}
