/*
 * Declares the system event handler's COM interface, deriving from INotifyHandler and restating
 * only Notify at DispId 256 with the base signature, so the name and filter properties stay those
 * of the base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [TypeLibType((short) 4160)]
    [ComImport]
    [Guid("35AF302A-6108-444B-9085-84D14AD5C8A3")]
    public interface INotifySysEvent : INotifyHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
