using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    /// <summary>
    /// ClassInterfaceType.None exposes only _INotifyConnPtEvents to the native caller.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _INotifyConnPtEvents_SinkHelper : _INotifyConnPtEvents
    {
        public _INotifyConnPtEvents_NotifyEventEventHandler m_NotifyEventDelegate;

        /// <summary>
        /// The Advise cookie, required later to Unadvise this exact sink.
        /// </summary>
        public int m_dwCookie;

        public void NotifyEvent([In] string A_1, [In] ePQ_NOTIFY_TYPE A_2, [In] ePQ_NOTIFY_PRIORITY A_3, [In] uint A_4, [In] string A_5, [In] string A_6, [In] System.DateTime A_7)
        {
            // Events arriving before a delegate is attached are silently dropped.
            if (this.m_NotifyEventDelegate != null)
            {
                this.m_NotifyEventDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7);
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
