using System;

namespace VmApp.Poll
{
    /// <summary>
    /// Polls the configured servers again and again; each finished round is published as
    /// CurrentContext and announced by PollerTick.
    /// </summary>
    public interface IPoller
    {
        PollerContext CurrentContext { get; }

        Exception CurrentException { get; }

        event EventHandler PollerError;

        event EventHandler PollerTick;

        void Start();

        void Stop(bool blocking);
    }
}
