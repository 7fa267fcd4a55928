/*
 * Declares the base COM handler interface that the application, connection-point, email, log, SNMP
 * trap and system event interfaces derive from. Notify delivers one notification, Name is
 * read-only, and TypeFilter and PriorityFilter can both be read and set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [Guid("92401748-57C5-4A0C-B2FF-EB9D8A7C5326")]
    [TypeLibType((short) 4160)]
    public interface INotifyHandler
    {
        /// <summary>
        /// Every derived interface redeclares Notify under this same DispId 256, so a late-bound
        /// call by that ID means Notify on any of them.
        /// </summary>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
        [DispId(257)]
        string Name { [DispId(257), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(258)]
        ePQ_NOTIFY_TYPE TypeFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(258)] get; [DispId(258)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(259)]
        ePQ_NOTIFY_PRIORITY PriorityFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(259)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(259)] [param: In] set; }
    }
}
