/*
 * Event data for a heartbeat failure: it holds the exception that was raised and a Renew flag that
 * the handler writes back. The constructor stores only the exception, so Renew starts false; the
 * ServiceManager heartbeat handler sets it true after a one-second pause.
 */
using System;

namespace ObmeLix.CommunicationFoundation.Client
{
    public class HeartbeatExceptionArgument : EventArgs
    {
        private bool _renew;
        private Exception _innerException;

        public bool Renew
        {
            get
            {
                return this._renew;
            }
            set
            {
                this._renew = value;
            }
        }

        public Exception InnerException
        {
            get
            {
                return this._innerException;
            }
            set
            {
                this._innerException = value;
            }
        }

        public HeartbeatExceptionArgument(Exception e)
        {
            this.InnerException = e;
        }
    }
}
