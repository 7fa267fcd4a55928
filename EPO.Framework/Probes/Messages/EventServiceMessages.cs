using System;
using EPO.Framework.EventService.Syslog;
using EPO.Framework.Messaging;
using EPO.Framework.Objects;

namespace EPO.Framework.Probes.Messages
{
    /// <summary>
    /// An event the event service received (a syslog message).
    /// </summary>
    public abstract class EventServiceEventData : MessageData
    {
        [Field]
        public DateTime Timestamp { get; set; }

        [Field]
        public string Message { get; set; }

        [Field]
        public SyslogSeverityEnum Severity { get; set; }
    }

    /// <summary>
    /// An event for a data key, with the status a filter rule gives it.
    /// </summary>
    [ShortTypeName("EventServiceMessage")]
    public class EventServiceMessageData : EventServiceEventData
    {
        [Field]
        public Status EPOStatus { get; set; }

        [Field]
        public string Key { get; set; }
    }

    /// <summary>
    /// An event as received, for those watching live.
    /// </summary>
    [ShortTypeName("LiveEventServiceMessage")]
    public class LiveEventServiceMessageData : EventServiceEventData
    {
        [Field]
        public SyslogFacilityEnum Facility { get; set; }
    }
}
