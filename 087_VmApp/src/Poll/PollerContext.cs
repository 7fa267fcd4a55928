using System;

namespace VmApp.Poll
{
    /// <summary>
    /// One polling round: the servers asked for, filled in by the round, and the error that ended
    /// the round early, if any.
    /// </summary>
    public class PollerContext
    {
        public PollerContext(Exception error, PollerRequest request)
        {
            Error = error;
            Request = request;
        }

        public Exception Error { get; private set; }

        public PollerRequest Request { get; private set; }
    }
}
