/*
 * Syslog listeners all push into one shared BlockingCollection, and a SyslogMessageProcessor
 * drains it on a background task. Each message is tested against every filter built from the
 * configured rules, and each filter that matches runs the action chosen by its rule's Action
 * value. Each message is also forwarded to a second live destination when one is active. Run
 * starts the listeners and the processor under one cancellation token and hands the processor the
 * queue before it starts. Close cancels that token, and the finally block stops the listeners.
 */
using EPO.Framework.EventService.Syslog;
using EPOSyslogCollector.SyslogMessageActions;
using System;
using System.Collections.Generic;
using EPOEventService.Common.EPOMessaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EPOSyslogCollector
{
    public abstract class EPOEventFilter {
        // The heart of the plugin, decides if anything should be done
        public abstract bool Test(
            string text,
            SyslogFacilityEnum facility,
            SyslogSeverityEnum severity);
        // only called if Test is true, tries to do something with the alert
        public abstract void DoAction(
            IEventServiceMessage message, EPOMessageManager messageManager);
    }

    /// <summary>
    /// Wraps one FilterRule: the rule's text matcher decides whether a message matches, and the
    /// rule's Action value decides what is done with it.
    /// </summary>
    public class SyslogFilter : EPOEventFilter
    {
        private readonly EPO.Framework.EventService.Syslog.Filtering.BaseMatchText textMatcher;
        private readonly FilterRule configRule;

        public SyslogFilter(FilterRule configRule) {
            // The matcher is built once here and reused by every Test call.
            textMatcher = configRule.GetTextMatcher();
            this.configRule = configRule;
        }

        public override bool Test(string text,
                                  SyslogFacilityEnum facility,
                                  SyslogSeverityEnum severity)
        {
                // The matcher receives facility and severity as well as text, so a rule can match
                // on any of them.
                return textMatcher.IsMatch(text, facility, severity);
        }

        public override void DoAction(IEventServiceMessage syslogMessage, EPOMessageManager messageManager)
        {
            // A new action object is created for each matching message, so for LogText
            // LogWriter.Create runs once per match.
            var action = GetActionToPerform(messageManager);
            action.DoAction(syslogMessage);
        }

        internal EPO.Framework.EventService.Syslog.Filtering.IAction GetActionToPerform(EPOMessageManager messageManager)
        {
            // Both Kafka values map to the same action, and any value not listed gets a no-op
            // action instead of throwing.
            switch (configRule.Action) {
                case actionEnum.KafkaDataChange:
                case actionEnum.KafkaEvent:
                    return new SyslogMessageEPOMessageAction(messageManager, configRule);
                case actionEnum.LogText:
                    return new SyslogMessageLogAction(configRule);
                default:
                    return new SyslogMessageNoAction();
            }
        }
    }

    public class EPOSyslogCollector {
        
        private SyslogMessageProcessor processor = null;
        
        private List<EPO.Framework.EventService.Syslog.Listeners.ISyslogMessageListener> SyslogListeners = null;

        /// <summary>
        /// This single queue instance is handed to every listener and later to the processor,
        /// connecting the producers and the consumer.
        /// </summary>
        private System.Collections.Concurrent.BlockingCollection<EPO.Framework.EventService.Syslog.SyslogMessage> syslogMessageList =
             new System.Collections.Concurrent.BlockingCollection<EPO.Framework.EventService.Syslog.SyslogMessage>();

        private CancellationTokenSource cancellationToken = new CancellationTokenSource();

        public EPOSyslogCollector(EPO.Framework.EventService.Syslog.Settings.SyslogCollectorSettings settings,
            EPOMessageManager messagemanager,
            EPOMessageManager liveDestinationMessageManager) {

            SyslogListeners = new List<EPO.Framework.EventService.Syslog.Listeners.ISyslogMessageListener>();

            // If no listener configs are given, the list stays empty and Run starts only the
            // processor.
            if (settings.SyslogMessageListenerConfigs.Length != 0) {
                foreach (var listenerConfig in settings.SyslogMessageListenerConfigs) {
                    var listener = listenerConfig.GetListener();
                    listener.SyslogMessageList = syslogMessageList;
                    SyslogListeners.Add(listener);
                }
            }

            // The processor gets its queue in Run, not here.
            processor = new SyslogMessageProcessor(settings.SyslogFilterConfig, messagemanager, liveDestinationMessageManager);
        }

        public void Close()
        {
            // This only signals the token; the task from Run ends once the listeners and the
            // processor observe it.
            cancellationToken.Cancel();
        }

        public System.Threading.Tasks.Task Run() {
            return Task.Run(async () => {
                try {
                    List<Task> listeningTasks = new List<Task>();

                    foreach (var listener in SyslogListeners) {
                        listeningTasks.Add(listener.StartListening(cancellationToken.Token));
                    }

                    // This must be set before StartProcessing, because the processor enumerates
                    // this property.
                    processor.SyslogMessageList = syslogMessageList;

                    listeningTasks.Add(processor.StartProcessing(cancellationToken.Token));

                    // A fault in any task cancels the rest so that the wait below can end.
                    foreach (var task in listeningTasks) {
                        task.ContinueWith(_ => cancellationToken.Cancel(), TaskContinuationOptions.OnlyOnFaulted);
                    }

                    // If any task faults, awaiting WhenAll rethrows, and the finally block still
                    // stops the listeners.
                    await Task.WhenAll(listeningTasks);

                } finally {
                    // Listeners are stopped however the wait ends: normally, by cancellation or by
                    // a fault.
                    foreach (var listener in SyslogListeners) {
                        cancellationToken.Cancel();
                        listener.StopListening();
                    }
                }
            });
        }
    }


    public class SyslogMessageProcessor {

        /// <summary>
        /// Replaced in the constructor by one filter per configured rule, kept in rule order.
        /// </summary>
        private SyslogFilter[] filters = new SyslogFilter[] { };
        private EPOMessageManager messageManager;
        private readonly EPOMessageManager liveDestinationMessageManager;

        public SyslogMessageProcessor(SyslogFilterConfig config,
                                      EPOMessageManager messageManager,
                                      EPOMessageManager liveDestinationMessageManager) {
            filters = config.FilterRules.Select(rule => new SyslogFilter(rule)).ToArray();
            this.messageManager = messageManager;
            this.liveDestinationMessageManager = liveDestinationMessageManager;
        }

        /// <summary>
        /// Only the processor reads the queue, so the getter is private and only assignment is
        /// public.
        /// </summary>
        public System.Collections.Concurrent.BlockingCollection<EPO.Framework.EventService.Syslog.SyslogMessage> SyslogMessageList
        {
            private get;
            set;
        }

        internal Task StartProcessing(CancellationToken token) {
            return Task.Run(() => {
                try {
                    // GetConsumingEnumerable blocks until an item arrives or the token is
                    // cancelled, in which case it throws OperationCanceledException.
                    foreach (var msg in SyslogMessageList.GetConsumingEnumerable(token)) {
                        Console.WriteLine("Message read from queue: " + msg.Text);

                        filterMessage(msg);

                        // Live forwarding happens for every dequeued message, whether or not any
                        // filter matched, and is skipped when the manager is null or inactive.
                        if (liveDestinationMessageManager != null &&
                            liveDestinationMessageManager.Active) {
                            SendLiveMessage(msg);
                        }
                    } }
                catch (Exception ex) {
                    // if it was cancelled we bail, otherwise re-throw
                    if (!(ex is OperationCanceledException)) {
                        // Any other exception faults the processing task, and Run's continuation
                        // then cancels all other tasks.
                        throw ex;
                    }
                }
            });
        }

        private void SendLiveMessage(EPO.Framework.EventService.Syslog.SyslogMessage message) {
            // The timestamp is the local time of forwarding, not a time taken from the syslog
            // message.
            liveDestinationMessageManager.Send(new EPO.Framework.Probes.Messages.LiveEventServiceMessageData() {
                Timestamp = DateTime.Now,
                Facility = message.Facility,
                Message = message.Message,
                Severity = message.Severity

            });
        }

        private void filterMessage(EPO.Framework.EventService.Syslog.SyslogMessage syslogMessage)
        {
            // Filters are not exclusive: every matching rule acts, in rule order, so one message
            // can trigger several actions.
            foreach (var filter in filters)
            {
                if (filter.Test(syslogMessage.Text,
                    syslogMessage.Facility,
                    syslogMessage.Severity))
                {
                    filter.DoAction(syslogMessage, messageManager);
                }
            }
        }
    }

    public static class TaskHelper
    {
        // gets rid of the annoying "task has not be cancelled" if a task is cancelled by a token
        public static Task<T> WithCancellation<T>(this Task<T> task, CancellationToken cancellationToken) {
            // An already completed task is returned as is. Otherwise the continuation passes on
            // the original result or exception, unless the token is cancelled before it runs, in
            // which case the returned task is cancelled.
            return task.IsCompleted
                ? task
                : task.ContinueWith(
                    completedTask => completedTask.GetAwaiter().GetResult(),
                    cancellationToken,
                    TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Default);
        }
    }
}
