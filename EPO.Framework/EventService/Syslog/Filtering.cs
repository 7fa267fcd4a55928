using System;
using System.Text.RegularExpressions;
using EPO.Framework.EventService.Syslog.Filtering;
using EPO.Framework.Objects;

namespace EPO.Framework.EventService.Syslog
{
    /// <summary>
    /// What a filter rule does with a matching message.
    /// </summary>
    public enum actionEnum
    {
        None,
        KafkaEvent,
        KafkaDataChange,
        LogText
    }

    /// <summary>
    /// A rule of the syslog collector: which messages it matches (Text, as a regex when IsRegex,
    /// else a part of the text; Facility and Severity when set) and what it then does.
    /// </summary>
    public class FilterRule
    {
        [Field]
        public string Text { get; set; }

        [Field]
        public bool IsRegex { get; set; }

        [Field]
        public SyslogFacilityEnum? Facility { get; set; }

        /// <summary>
        /// Matches messages of this severity or a more severe one.
        /// </summary>
        [Field]
        public SyslogSeverityEnum? Severity { get; set; }

        [Field]
        public actionEnum Action { get; set; }

        /// <summary>
        /// The status and data key (else Text) of the event a Kafka action sends.
        /// </summary>
        [Field]
        public Status Status { get; set; }

        [Field]
        public string DataKey { get; set; }

        /// <summary>
        /// Where a LogText action writes (given to Export2Log's LogWriter).
        /// </summary>
        [Field]
        public string LogProperties { get; set; }

        public BaseMatchText GetTextMatcher()
        {
            if (IsRegex)
            {
                return new RegexMatchText(Text, Facility, Severity);
            }
            return new ContainsMatchText(Text, Facility, Severity);
        }
    }

    public class SyslogFilterConfig
    {
        [Field]
        public FilterRule[] FilterRules { get; set; } = new FilterRule[0];
    }
}

namespace EPO.Framework.EventService.Syslog.Filtering
{
    /// <summary>
    /// What a filter rule does with a message it matched.
    /// </summary>
    public interface IAction
    {
        void DoAction(IEventServiceMessage syslogMessage);
    }

    /// <summary>
    /// Matches a message's text, and its facility and severity when those are set.
    /// </summary>
    public abstract class BaseMatchText
    {
        private readonly SyslogFacilityEnum? facility;
        private readonly SyslogSeverityEnum? severity;

        protected BaseMatchText(SyslogFacilityEnum? facility, SyslogSeverityEnum? severity)
        {
            this.facility = facility;
            this.severity = severity;
        }

        public bool IsMatch(string text, SyslogFacilityEnum facility, SyslogSeverityEnum severity)
        {
            return (this.facility == null || this.facility == facility)
                && (this.severity == null || severity <= this.severity)
                && MatchText(text);
        }

        protected abstract bool MatchText(string text);
    }

    /// <summary>
    /// Matches texts that hold the given text, in any case.
    /// </summary>
    public class ContainsMatchText : BaseMatchText
    {
        private readonly string part;

        public ContainsMatchText(string part, SyslogFacilityEnum? facility, SyslogSeverityEnum? severity) : base(facility, severity)
        {
            this.part = part ?? "";
        }

        protected override bool MatchText(string text)
        {
            return text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    public class RegexMatchText : BaseMatchText
    {
        private readonly Regex regex;

        public RegexMatchText(string pattern, SyslogFacilityEnum? facility, SyslogSeverityEnum? severity) : base(facility, severity)
        {
            regex = new Regex(pattern, RegexOptions.CultureInvariant);
        }

        protected override bool MatchText(string text)
        {
            return regex.IsMatch(text);
        }
    }
}
