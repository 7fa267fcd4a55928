// Stand-in for the Quest.Reactive telemetry client, which no package serves. Instead of sending
// events to the telemetry service it keeps every event it is given in memory (Events).
using System;
using System.Collections.Generic;

namespace Quest.Reactive
{
    public enum QueueState
    {
        QueueStateInactive,
        QueueStateActive,
        QueueStateNoWrite
    }

    public interface IReactiveTelemetry
    {
        QueueState GetQueueState();
        void SetOptInState(bool optIn);
        void ActivateTransmitQueue();
        void DeactivateTransmitQueue(bool flush);
        Guid AppStartEvent(Guid subProductId, DateTime time, string version, string tier, Dictionary<string, string> data);
        void AppStopEvent(Guid subProductId, Guid token, DateTime time, string version, string tier, Dictionary<string, string> data);
        void SystemProfileEvent(Guid subProductId, DateTime time, string version, string tier, Dictionary<string, string> data);
        Guid FeatureEnterEvent(Guid subProductId, DateTime time, string category, string name, string version, string tier, Dictionary<string, string> data);
        void FeatureExitEvent(Guid subProductId, Guid token, DateTime time, string category, string name, string version, string tier, Dictionary<string, string> data);
        void FeatureClickStreamEvent(Guid subProductId, DateTime time, string category, string name, string version, string tier, Dictionary<string, string> data);
        void DotNetExceptionEvent(Guid subProductId, DateTime time, Exception exception, string version, string tier, Dictionary<string, string> data);
    }

    public class ReactiveEvent
    {
        public string Kind { get; set; }
        public Guid SubProductId { get; set; }
        public Guid Token { get; set; }
        public DateTime Time { get; set; }
        public string Category { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Tier { get; set; }
        public Exception Exception { get; set; }
        public Dictionary<string, string> Data { get; set; }
    }

    public class ReactiveTelemetry : IReactiveTelemetry
    {
        private static readonly Dictionary<Guid, ReactiveTelemetry> Instances = new Dictionary<Guid, ReactiveTelemetry>();
        private readonly List<ReactiveEvent> _events = new List<ReactiveEvent>();
        private QueueState _queueState = QueueState.QueueStateInactive;

        public Guid ProductId { get; }
        public bool OptIn { get; private set; }

        private ReactiveTelemetry(Guid productId)
        {
            ProductId = productId;
        }

        /// <summary>One client per product id, as the real client hands out.</summary>
        public static ReactiveTelemetry Get(Guid productId)
        {
            lock (Instances)
            {
                if (!Instances.TryGetValue(productId, out var telemetry))
                {
                    telemetry = new ReactiveTelemetry(productId);
                    Instances.Add(productId, telemetry);
                }
                return telemetry;
            }
        }

        public IReadOnlyList<ReactiveEvent> Events
        {
            get { lock (_events) return _events.ToArray(); }
        }

        public QueueState GetQueueState() => _queueState;

        public void SetOptInState(bool optIn) => OptIn = optIn;

        public void ActivateTransmitQueue() => _queueState = QueueState.QueueStateActive;

        public void DeactivateTransmitQueue(bool flush) => _queueState = QueueState.QueueStateInactive;

        public Guid AppStartEvent(Guid subProductId, DateTime time, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "AppStart", SubProductId = subProductId, Token = Guid.NewGuid(), Time = time, Version = version, Tier = tier, Data = data });

        public void AppStopEvent(Guid subProductId, Guid token, DateTime time, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "AppStop", SubProductId = subProductId, Token = token, Time = time, Version = version, Tier = tier, Data = data });

        public void SystemProfileEvent(Guid subProductId, DateTime time, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "SystemProfile", SubProductId = subProductId, Time = time, Version = version, Tier = tier, Data = data });

        public Guid FeatureEnterEvent(Guid subProductId, DateTime time, string category, string name, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "FeatureEnter", SubProductId = subProductId, Token = Guid.NewGuid(), Time = time, Category = category, Name = name, Version = version, Tier = tier, Data = data });

        public void FeatureExitEvent(Guid subProductId, Guid token, DateTime time, string category, string name, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "FeatureExit", SubProductId = subProductId, Token = token, Time = time, Category = category, Name = name, Version = version, Tier = tier, Data = data });

        public void FeatureClickStreamEvent(Guid subProductId, DateTime time, string category, string name, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "FeatureClickStream", SubProductId = subProductId, Time = time, Category = category, Name = name, Version = version, Tier = tier, Data = data });

        public void DotNetExceptionEvent(Guid subProductId, DateTime time, Exception exception, string version, string tier, Dictionary<string, string> data) =>
            Keep(new ReactiveEvent { Kind = "DotNetException", SubProductId = subProductId, Time = time, Exception = exception, Version = version, Tier = tier, Data = data });

        private Guid Keep(ReactiveEvent reactiveEvent)
        {
            lock (_events) _events.Add(reactiveEvent);
            return reactiveEvent.Token;
        }
    }
}
