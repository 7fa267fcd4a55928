/*
 * Raises the shared restore event when called, either directly or through a remoting proxy.
 */
using System;

namespace RestoreEventsLibrary
{
    public class RestoreEventHandler
            : MarshalByRefObject
    {
        public void RestoreCallbackFcn()
        {
            RestoreEventSingleton.Instance.REvent.Trip();
        }
    }
}
