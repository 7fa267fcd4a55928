using System;
using System.Collections.Generic;
using System.Linq;

namespace VmApp
{
    /// <summary>
    /// Servers under a connection test, whose certificates App's validation callback accepts like
    /// those of the configured servers. Kept out of App so that the test needs no WPF type.
    /// </summary>
    internal static class PendingServers
    {
        private static IEnumerable<string> _pendingServers = Enumerable.Empty<string>();
        private static readonly object _lock = new object();

        public static void Add(string svr)
        {
            lock (_lock)
                _pendingServers = _pendingServers.Append(svr).Distinct(StringComparer.InvariantCultureIgnoreCase);
        }

        public static void Remove(string svr)
        {
            lock (_lock)
                _pendingServers = _pendingServers.Where(x => !x.Equals(svr, StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool Contains(string svr)
        {
            lock (_lock)
                return _pendingServers.Contains(svr, StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
