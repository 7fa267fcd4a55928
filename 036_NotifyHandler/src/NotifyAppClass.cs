/*
 * Wraps a notification object created through COM so managed code can call it. Every member is
 * extern and has no managed body, so the runtime creates the coclass named by the Guid when the
 * class is constructed and forwards each call to it. Callers reach the object in two ways:
 * directly through the public Notify and NotifySerialized, or by casting to INotifyHandler for its
 * own Notify, read-only Name and the two filter properties. Strings cross as BSTRs and the
 * DateTime time stamp is converted to a COM DATE on each call.
 */
namespace NotifyHandler {
    /// <summary>
    /// ClassInterface((short) 0) is ClassInterfaceType.None, so no class interface is generated and
    /// members are reached only through the listed interfaces. TypeLibType 18 combines FCanCreate
    /// (2) and FHidden (16), so the class can be created but is hidden from type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface((short) 0), System.Runtime.InteropServices.Guid("1CBC6FC9-4036-412B-BBE0-63EB3B993BD8"), System.Runtime.InteropServices.TypeLibType((short) 18)]
    public class NotifyAppClass : INotifyApp, NotifyApp, INotifyHandler, INotifySerialized {
        /// <summary>
        /// DispId 0x100 (256) is the dispatch ID that late-bound IDispatch callers use to invoke
        /// Notify by number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x100), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        /// <summary>
        /// Declared explicitly because INotifyHandler has its own slot for Notify. It runs only
        /// when the object is used through an INotifyHandler reference, while the public Notify
        /// answers direct calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void INotifyHandler.Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        extern string INotifyHandler.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The setter is marked [In], so the enum value is copied to the COM object and nothing is
        /// marshaled back. Reading the property asks the COM object again, because no managed copy
        /// is kept.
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
        /// NotifySerialized takes SerializedResult where Notify takes Description. The other
        /// arguments match Notify in order and type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NotifySerialized([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SerializedResult, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
    }
}
