/*
 * Declares the application handler's COM interface, which derives from INotifyHandler and
 * redeclares Notify with new under the same DispId 256 and the same seven in-parameters, while
 * Name and the filters come from the base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [Guid("AA946280-2478-45B1-BD8A-402DFAF77D08")]
    [TypeLibType((short) 4160)]
    public interface INotifyApp : INotifyHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
