/*
 * Extends the email handler COM interface with properties under DispIds 512 to 516, after
 * restating Notify, Name and both filters at the DispIds INotifyHandler uses. Every property is
 * read-write except Name, and each string crosses COM as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [TypeLibType((short) 4160)]
    [Guid("77279544-3423-4A85-A1BA-746B92E4C3B1")]
    [ComImport]
    public interface INotifyEmail2 : INotifyEmail
    {
        /// <summary>
        /// Restated with new so this derived interface lists Notify again, keeping DispId 256, the
        /// ID INotifyHandler uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
        /// <summary>
        /// No setter is declared, so Name can only be read through this interface.
        /// </summary>
        [DispId(257)]
        string Name { [DispId(257), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(258)]
        ePQ_NOTIFY_TYPE TypeFilter { [DispId(258), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(258)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(259)]
        ePQ_NOTIFY_PRIORITY PriorityFilter { [DispId(259), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(259), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Address at 512 and AddressFrom at 515 are separate properties, each read and written as
        /// a BSTR.
        /// </summary>
        [DispId(512)]
        string Address { [MethodImpl(MethodImplOptions.InternalCall), DispId(512)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(512), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(513)]
        string SMTPServer { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(513)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(513)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Unsigned, so a negative port can't be passed here; a caller holding a signed int has to
        /// convert it first.
        /// </summary>
        [DispId(514)]
        uint ServerPort { [MethodImpl(MethodImplOptions.InternalCall), DispId(514)] get; [DispId(514), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(515)]
        string AddressFrom { [DispId(515), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [DispId(515)] [param: In] set; }
        /// <summary>
        /// No MarshalAs is given, so as a COM interface member this bool crosses as VARIANT_BOOL by
        /// default.
        /// </summary>
        [DispId(516)]
        bool Anonymous { [MethodImpl(MethodImplOptions.InternalCall), DispId(516)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(516)] set; }
    }
}
