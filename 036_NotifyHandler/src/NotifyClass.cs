/*
 * Wraps a COM object that receives an application name and configuration file in Initialize,
 * returns handler objects by ID from GetHandler, and accepts notifications through Notify. All
 * three are extern calls forwarded by the runtime to the coclass named by the Guid. Initialize is
 * the only shown member that takes an application name, because this Notify, unlike the handler
 * Notify, has no Application argument.
 */
namespace NotifyHandler {
    /// <summary>
    /// TypeLibType 2 is FCanCreate alone, so unlike the handler wrappers this class is not hidden.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface((short) 0), System.Runtime.InteropServices.Guid("14F7210E-341B-4957-AA9E-654E86B6004C"), System.Runtime.InteropServices.TypeLibType((short) 2)]
    public class NotifyClass : INotify, Notify {
        [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ConfigFile);
        /// <summary>
        /// The result is marshaled as a bare IUnknown, so the caller must cast it to the interface
        /// it needs. That cast makes the runtime issue a QueryInterface and throws
        /// InvalidCastException if the object does not support the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string HandlerID);
        /// <summary>
        /// DispId 4 differs from the 0x100 used by the handler wrappers' Notify, as does the
        /// argument list, so the two cannot be swapped in late-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
    }
}
