using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    /// <summary>
    /// Times the block it wraps and, when it is disposed, writes the caller's name and the elapsed
    /// milliseconds to the given log if they reach the threshold (0 = always).
    /// </summary>
    public partial class StopWatchHelper : IDisposable
    {
        private readonly Action<string> _log;
        private readonly long _thresholdMs;
        private readonly string _caller;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public StopWatchHelper(Action<string> log, long thresholdMs = 0, [CallerMemberName] string caller = "")
        {
            _log = log;
            _thresholdMs = thresholdMs;
            _caller = caller;
        }

        public StopWatchHelper(Action<string, object[]> logFormat, long thresholdMs = 0, [CallerMemberName] string caller = "")
            : this(message => logFormat("{0}", new object[] { message }), thresholdMs, caller)
        {
        }

        public void Dispose()
        {
            _watch.Stop();
            if (_watch.ElapsedMilliseconds >= _thresholdMs)
                _log(string.Format("{0} took {1} ms", _caller, _watch.ElapsedMilliseconds));
        }
    }
}
