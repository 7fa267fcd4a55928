/*
 * Declares the log handler COM interface, which inherits INotifyHandler and redeclares Notify with
 * new at DispId 256 with the same seven in-parameters, its strings marshalled as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [Guid("8B142CCC-5B23-4CDE-81CA-8BC580395D55")]
    [TypeLibType((short) 4160)]
    public interface INotifyLog : INotifyHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
