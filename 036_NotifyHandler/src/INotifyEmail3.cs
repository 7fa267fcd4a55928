/*
 * Extends INotifyEmail2 with authentication properties under DispIds 1536 to 1539, after restating
 * every INotifyEmail2 member with new at its original DispId. Authentication takes an enum value
 * and User a name, and the password can be set in plain form or read and set in encrypted form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [TypeLibType((short) 4160)]
    [Guid("DEF0E68B-D942-49B8-AA74-B64AC6FF11E3")]
    [ComImport]
    public interface INotifyEmail3 : INotifyEmail2
    {
        /// <summary>
        /// Same seven in-parameters and DispId 256 as in every interface here that derives from
        /// INotifyHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        new void Notify([In, MarshalAs(UnmanagedType.BStr)] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
        /// <summary>
        /// Still get-only, as in INotifyEmail2.
        /// </summary>
        [DispId(257)]
        new string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(257)] get; }
        [DispId(258)]
        new ePQ_NOTIFY_TYPE TypeFilter { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(258)] get; [DispId(258)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(259)]
        new ePQ_NOTIFY_PRIORITY PriorityFilter { [DispId(259)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(259)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(512)]
        new string Address { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(512)] get; [DispId(512)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(513)]
        new string SMTPServer { [return: MarshalAs(UnmanagedType.BStr)] [DispId(513)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(513)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Unsigned, as in INotifyEmail2, so a signed value must be converted before it is set.
        /// </summary>
        [DispId(514)]
        new uint ServerPort { [DispId(514)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(514)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(515)]
        new string AddressFrom { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(515)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(515)] set; }
        [DispId(516)]
        new bool Anonymous { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(516)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(516)] set; }
        /// <summary>
        /// Takes a value of ePQ_NOTIFY_SMTP_AUTHENTICATION, which crosses COM as that enum's
        /// integer.
        /// </summary>
        [DispId(1536)]
        ePQ_NOTIFY_SMTP_AUTHENTICATION Authentication { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1536)] get; [param: In] [DispId(1536)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Read-write, unlike Password below.
        /// </summary>
        [DispId(1537)]
        string User { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1537)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [DispId(1537)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Write-only: with no getter, a caller holding this interface can set the plain password
        /// but never read it back.
        /// </summary>
        [DispId(1538)]
        string Password { [DispId(1538)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// Unlike Password, this one has both a getter and a setter, so its value can be read as
        /// well as written.
        /// </summary>
        [DispId(1539)]
        string EncryptedPassword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1539)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1539)] [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
