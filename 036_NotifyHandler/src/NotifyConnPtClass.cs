/*
 * Wraps a COM notification object that accepts notifications through Notify and NotifySerialized
 * and can also raise them back out as NotifyEvent. Subscribing a managed delegate to NotifyEvent
 * makes the runtime connect a sink to the COM connection point of the source interface named in
 * ComSourceInterfaces, and unsubscribing disconnects it. As in the other wrappers, no member has a
 * managed body, so each call, property access and event subscription is handled by the COM object.
 * Strings cross as BSTRs.
 */
namespace NotifyHandler {
    /// <summary>
    /// The ComSourceInterfaces string is a null-separated list of source interfaces ended by a
    /// double null. Here it names one interface, _INotifyConnPtEvents, whose methods the event sink
    /// receives. TypeLibType 2 is FCanCreate without FHidden.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface((short) 0), System.Runtime.InteropServices.ComSourceInterfaces("NotifyHandler._INotifyConnPtEvents\0\0"), System.Runtime.InteropServices.Guid("0A70EF18-FC1B-49F8-BA07-12E82E4B1376"), System.Runtime.InteropServices.TypeLibType((short) 2)]
    public class NotifyConnPtClass : INotifyConnPt, NotifyConnPt, _INotifyConnPtEvents_Event, INotifyHandler, INotifySerialized {
        /// <summary>
        /// Uses the same DispId 0x100 and argument list as the other handler wrappers' Notify, so
        /// late-bound code can invoke it by the same number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x100), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        /// <summary>
        /// The explicit INotifyHandler members bind to that interface's slots and run only through
        /// an INotifyHandler reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void INotifyHandler.Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        extern string INotifyHandler.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The filter properties take enum values with no managed check, so any integer cast to the
        /// enum reaches the COM object unchanged.
        /// </summary>
        extern ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        extern ePQ_NOTIFY_PRIORITY INotifyHandler.PriorityFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// The event accessors come from _INotifyConnPtEvents_Event. A delegate added here is
        /// invoked when the COM object fires the event through its connection point, and removing
        /// it lets the runtime unhook that delegate from the sink.
        /// </summary>
        public virtual extern event _INotifyConnPtEvents_NotifyEventEventHandler NotifyEvent;
        /// <summary>
        /// NotifySerialized carries SerializedResult in place of Description and is otherwise
        /// argument-for-argument the same as Notify.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NotifySerialized([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SerializedResult, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
    }
}
