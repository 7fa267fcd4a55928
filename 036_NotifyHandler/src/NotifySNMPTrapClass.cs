/*
 * Wraps a COM notification handler with the same common surface as the log handler: a public
 * Notify and, through INotifyHandler, Notify, Name and the two filters. Construction creates the
 * coclass named by the Guid, and each extern member forwards its call there, with strings as BSTRs
 * and the time stamp as a COM DATE. The managed class holds no values of its own.
 */
namespace NotifyHandler {
    /// <summary>
    /// TypeLibType 18 combines FCanCreate (2) and FHidden (16).
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface((short) 0), System.Runtime.InteropServices.Guid("439FC729-7E5C-4038-A1E4-09F33307AF62"), System.Runtime.InteropServices.TypeLibType((short) 18)]
    public class NotifySNMPTrapClass : INotifySNMPTrap, NotifySNMPTrap, INotifyHandler {
        /// <summary>
        /// DispId 0x100 matches the Notify of each handler wrapper, so late-bound code can call
        /// Notify by one dispatch ID on any of them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x100), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        /// <summary>
        /// The explicit INotifyHandler.Notify is reached only through an INotifyHandler reference,
        /// which generic handler code would hold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void INotifyHandler.Notify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        extern string INotifyHandler.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// TypeFilter crosses as a plain enum value, and the [In] setter sends it one way only.
        /// </summary>
        extern ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// No managed check guards PriorityFilter, so any value cast to the enum reaches the COM
        /// object as given.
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
