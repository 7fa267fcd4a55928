/*
 * Declares a standalone COM interface whose NotifySerialized takes Notify's parameters, except
 * that a SerializedResult string stands where Description would be.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [TypeLibType((short) 4160)]
    [Guid("8DF2B87C-E605-4C6B-BE15-FED2CE7CBD0F")]
    public interface INotifySerialized
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifySerialized([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string SerializedResult, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
