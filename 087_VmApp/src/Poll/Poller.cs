using System;
using System.Threading;

namespace VmApp.Poll
{
    /// <summary>
    /// Polls every configured server once per Settings.PollingInterval on a background thread, at
    /// most Settings.MaxThreads servers at a time. PollerTick and PollerError are raised on that
    /// thread.
    /// </summary>
    public sealed class Poller : IPoller
    {
        private readonly object _sync = new object();
        private readonly AutoResetEvent _wake = new AutoResetEvent(false);
        private Thread _thread;
        private volatile bool _stopping;

        public PollerContext CurrentContext { get; private set; }

        public Exception CurrentException { get; private set; }

        /// <summary>
        /// Empty default handlers let the events be raised without a null check.
        /// </summary>
        public event EventHandler PollerError = (o, e) => { };

        public event EventHandler PollerTick = (o, e) => { };

        public void Start()
        {
            lock (_sync)
            {
                // Cleared before the alive check, so Start after a non-blocking Stop lets the
                // still-running thread carry on instead of starting a second one.
                _stopping = false;
                if (_thread != null && _thread.IsAlive)
                    return;
                _thread = new Thread(Run) { IsBackground = true, Name = "Poller" };
                _thread.Start();
            }
        }

        /// <summary>
        /// A round already running finishes first; with blocking set, this waits for it.
        /// </summary>
        public void Stop(bool blocking)
        {
            Thread thread;
            lock (_sync)
            {
                _stopping = true;
                thread = _thread;
            }
            // Ends the interval wait early, so stopping needs no full PollingInterval.
            _wake.Set();
            // Joining the current thread would never return, e.g. Stop called from a PollerTick
            // handler.
            if (blocking && thread != null && thread != Thread.CurrentThread)
                thread.Join();
        }

        private void Run()
        {
            while (!_stopping)
            {
                PollOnce();
                // A Set that arrives during a round is kept by the event, so this wait returns at
                // once.
                _wake.WaitOne(Settings.PollingInterval);
            }
        }

        private void PollOnce()
        {
            // Settings.Servers is read anew each round, so changes apply from the next round.
            var request = new PollerRequest(Settings.Servers);
            try
            {
                var servers = request.Servers;
                // Failures surface here only after the running servers finish, wrapped in
                // AggregateException.
                System.Threading.Tasks.Parallel.ForEach(servers,
                    new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = Settings.MaxThreads },
                    server =>
                    {
                        server.PollingState = Server.Status.InProcess;
                        new Task(server, servers).Poll();
                        server.PollingState = Server.Status.Finished;
                    });
            }
            catch (Exception ex)
            {
                CurrentException = ex;
                // The failed round's request is still published with its partial results.
                CurrentContext = new PollerContext(ex, request);
                PollerError(this, EventArgs.Empty);
                return;
            }

            CurrentException = null;
            CurrentContext = new PollerContext(null, request);
            PollerTick(this, EventArgs.Empty);
        }
    }
}
