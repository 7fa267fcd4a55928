/*
 * Declares a COM interface bound by its GUID. Initialize takes an application name and a config
 * file path, GetHandler looks up a handler by a string ID, and Notify sends one notification with
 * its type, priority, code, description, source and timestamp.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [TypeLibType((short) 4160)]
    [Guid("9A8A9BD9-F941-4301-A277-DE99E6413389")]
    public interface INotify
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.BStr)] string Application, [In, MarshalAs(UnmanagedType.BStr)] string ConfigFile);
        /// <summary>
        /// Returns a bare IUnknown, so the caller casts it to one of the handler interfaces, which
        /// makes the runtime query the COM object for that interface.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
    }
}
