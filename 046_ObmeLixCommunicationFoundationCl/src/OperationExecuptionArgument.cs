/*
 * Event data for a failed service operation. It holds the exception, the channel's communication
 * state and a Renew flag that the fault handler writes back to choose whether the call is renewed
 * or abandoned.
 */
using System;
using System.ServiceModel;

namespace ObmeLix.CommunicationFoundation.Client
{
    public class OperationExecuptionArgument : EventArgs
    {
        /// <summary>
        /// Shared by every instance: it holds the last value written to any instance's Renew. Code
        /// that has no event object can still read the latest decision. The constructor does not
        /// touch it.
        /// </summary>
        private static bool _lastRenew;
        private bool _renew;
        private Exception _innerException;

        public static bool LastRenew
        {
            get
            {
                return _lastRenew;
            }
        }

        public bool Renew
        {
            get
            {
                return this._renew;
            }
            set
            {
                this._renew = value;
                // Mirror into the static field. For example, after a handler sets Renew = false on
                // one event, LastRenew reads false until some other instance's Renew is set.
                _lastRenew = value;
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

        public CommunicationState State { get; set; }
        /// <summary>
        /// Constructor of op-exec eventargs
        /// </summary>
        /// <param name="innerException">Inner exception during invoking</param>
        /// <param name="state">Communication state</param>
        public OperationExecuptionArgument(Exception innerException, CommunicationState state)
        {
            this.InnerException = innerException;
            this.State = state;
        }
    }
}
