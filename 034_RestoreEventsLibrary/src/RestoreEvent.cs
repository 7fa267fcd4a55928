/*
 * Holds a change event whose subscribers are added and removed under a lock on this instance. Trip
 * raises it with empty arguments through OnChanged, which runs each subscriber on the calling
 * thread.
 */
using System;

namespace RestoreEventsLibrary
{
    public delegate void RestoreEventHandlerDelegate(object sender, EventArgs e);

    public class RestoreEvent
    {
        private RestoreEventHandlerDelegate _changed;
        public event RestoreEventHandlerDelegate Changed
        {
            add
            {
                lock (this)
                {
                    _changed += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _changed -= value;
                }
            }
        }
        protected virtual void OnChanged(EventArgs e)
        {
            // With no subscribers the delegate is null, so raising is skipped.
            if (_changed != null)
            {
                _changed(this, e);
            }
        }

        public void Trip()
        {
            OnChanged(EventArgs.Empty);
        }    
    }
}
