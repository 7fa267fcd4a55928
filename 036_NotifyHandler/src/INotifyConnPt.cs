/*
 * Declares the connection-point handler's COM interface, an INotifyHandler that redeclares Notify
 * with new at DispId 256 with identical in-parameters and strings as BSTRs; its TypeLibType flags
 * differ from every other interface here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [TypeLibType((short) 4288)]
    [Guid("7E9D57D1-3ABB-4414-BA38-2677FB634559")]
    public interface INotifyConnPt : INotifyHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
