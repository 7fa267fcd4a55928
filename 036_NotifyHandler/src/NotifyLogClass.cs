/*
 * Wraps a COM notification handler that offers only the common handler surface: a public Notify
 * and, through INotifyHandler, an explicit Notify, a read-only Name and read-write type and
 * priority filters. Every member is extern, so the runtime creates the coclass from the Guid and
 * forwards each call to it. No state is held on the managed side.
 */
namespace NotifyHandler {
    /// <summary>
    /// TypeLibType 18 is FCanCreate plus FHidden, and ClassInterface none means only the listed
    /// interfaces expose members.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface((short) 0), System.Runtime.InteropServices.Guid("DEA10B34-4AC8-4EF6-8D29-2EB23F552FC9"), System.Runtime.InteropServices.TypeLibType((short) 18)]
    public class NotifyLogClass : INotifyLog, NotifyLog, INotifyHandler {
        /// <summary>
        /// DispId 0x100 lets late-bound callers invoke Notify by the same number used by the other
        /// handler wrappers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x100), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        /// <summary>
        /// The explicit Notify runs only through an INotifyHandler reference, while the public
        /// Notify serves direct callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void INotifyHandler.Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        extern string INotifyHandler.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The filter setters are [In] only. Reading a filter afterwards asks the COM object again
        /// rather than returning a cached managed value.
        /// </summary>
        extern ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// PriorityFilter has no managed range check, so any integer cast to ePQ_NOTIFY_PRIORITY is
        /// handed to the COM object unchanged.
        /// </summary>
        extern ePQ_NOTIFY_PRIORITY INotifyHandler.PriorityFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }
}
