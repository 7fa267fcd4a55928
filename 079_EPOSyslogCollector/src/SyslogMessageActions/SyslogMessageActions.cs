/*
 * Provides the three IAction implementations that SyslogFilter chooses from: send an event message
 * built from the rule and the syslog message, write the message and its status to a log, or do
 * nothing.
 */
using EPO.Framework.EventService.Syslog;
using EPO.Framework.EventService.Syslog.Filtering;
using EPO.Framework.Probes.Messages;
using EPOEventService.Common.EPOMessaging;
using Export2Log;
using System;

namespace EPOSyslogCollector.SyslogMessageActions
{
    public class SyslogMessageEPOMessageAction : IAction
    {
        private readonly EPOMessageManager messageManager;
        private readonly FilterRule configRule;

        public SyslogMessageEPOMessageAction(EPOMessageManager messageManager,
                                             FilterRule configRule) {
            this.messageManager = messageManager;
            this.configRule = configRule;
        }

        public void DoAction(IEventServiceMessage syslogMessage)
        {
            messageManager.Send(new EventServiceMessageData() 
            {
                EPOStatus = configRule.Status,
                Timestamp = DateTime.Now,
                Key = configRule.DataKey ?? configRule.Text,
                Message = syslogMessage.Message,
                Severity = (SyslogSeverityEnum)Enum.Parse(typeof(SyslogSeverityEnum), syslogMessage.Status)
            });
        }
    }

    public class SyslogMessageLogAction : IAction
    {
        private LogWriter logWriter;

        public SyslogMessageLogAction(FilterRule configRule) {
            // The writer is created once per action instance from the rule's log properties.
            logWriter = LogWriter.Create(configRule.LogProperties);
        }

        public void DoAction(IEventServiceMessage syslogMessage) {
            // For example, message "disk full" with status "Error" is written as "disk full ---
            // Error".
            logWriter.Write(syslogMessage.Message + " --- " + syslogMessage.Status);
        }
    }

    class SyslogMessageNoAction : IAction
    {
        public void DoAction(IEventServiceMessage syslogMessage) {
            // do nothing
        }
    }
}
