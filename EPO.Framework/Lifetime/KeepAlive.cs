using System;
using System.Threading;

namespace EPO.Framework.Lifetime
{
    /// <summary>
    /// A remote object whose lease runs out unless it is used: <see cref="KeepAlive"/> pings it.
    /// </summary>
    public interface IMustBeKeptAlive
    {
        void Ping();
    }

    /// <summary>
    /// Keeps a remote object alive by pinging it every minute until disposed. A null object is
    /// accepted and kept nothing.
    /// </summary>
    public sealed class KeepAlive : IDisposable
    {
        private const int Interval = 60000;
        private Timer timer;

        public KeepAlive(IMustBeKeptAlive target)
        {
            if (target != null)
            {
                timer = new Timer(Ping, target, Interval, Interval);
            }
        }

        private static void Ping(object target)
        {
            try
            {
                ((IMustBeKeptAlive)target).Ping();
            }
            catch (Exception e)
            {
                EPOApp.LogW("Keeping a remote object alive failed: {0}", e.Message);
            }
        }

        public void Dispose()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
    }
}
