/*
 * Declares the email handler's COM interface on INotifyHandler, restating Notify at DispId 256
 * with the base signature; INotifyEmail2 and INotifyEmail3 extend it with further properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [Guid("52E5E46C-6854-41F9-89F7-C0D787D8CB13")]
    [TypeLibType((short) 4160)]
    [ComImport]
    public interface INotifyEmail : INotifyHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
