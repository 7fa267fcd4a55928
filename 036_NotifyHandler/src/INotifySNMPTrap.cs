/*
 * Declares the SNMP trap handler's COM interface, an INotifyHandler whose Notify is repeated with
 * new under DispId 256 and unchanged parameters; Name and both filters come from the base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [TypeLibType((short) 4160)]
    [Guid("EDCBE6B6-AA27-4A04-ADCE-7F4497329BA3")]
    public interface INotifySNMPTrap : INotifyHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
    }
}
