/*
 * Receives event calls from the COM connection point and forwards each to the one delegate it
 * holds; the event provider creates one sink per handler, records its Advise cookie and then sets
 * the delegate.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    /// <summary>
    /// With no class interface generated, COM callers see only the event interface this class
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _INotifyConnPtEvents_SinkHelper : _INotifyConnPtEvents
    {
        public _INotifyConnPtEvents_NotifyEventEventHandler m_NotifyEventDelegate;

        public int m_dwCookie;

        public void NotifyEvent([In] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In] string Description, [In] string Source, [In] System.DateTime TimeStamp)
        {
            // The provider sets the delegate only after Advise, so an event arriving in that gap
            // is dropped instead of throwing.
            if (this.m_NotifyEventDelegate != null)
            {
                this.m_NotifyEventDelegate(Application, Type, Priority, Code, Description, Source, TimeStamp);
                return;
            }
        }

        internal _INotifyConnPtEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_NotifyEventDelegate = null;
        }
    }
}
