/*
 * Declares the managed interop surface of a COM notification component. It includes a creatable
 * COM class whose Notify call carries an application name, a type, a priority, a numeric code, a
 * description, a source and a timestamp. A dispatch-only event interface delivers the same seven
 * fields as NotifyEvent, and a matching delegate lets managed handlers take them. Enums cover the
 * type, priority and SMTP authentication values. No member has a managed body: each is extern with
 * InternalCall, so the runtime forwards every call to the underlying COM object.
 */
namespace NotifyHandler
{
    using System;
    
    
    /// <summary>
    /// Because of ComImport with the GUID below, new NotifySysEventClass() creates the COM object
    /// registered under that class ID. ClassInterfaceType.None means no class interface is
    /// generated, so callers reach the object through the interfaces it lists.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(18)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("74393394-DBA6-4077-AC4B-AB9A4B36BC90")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class NotifySysEventClass : NotifySysEvent, NotifyHandler.INotifySysEvent, NotifyHandler.INotifyHandler
    {
        
        /// <summary>
        /// Called by DISPID 256. The three strings are marshaled as BSTRs and the DateTime as an
        /// OLE Automation date. Because it is virtual, a derived class could override it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        public virtual extern void Notify([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        
        /// <summary>
        /// Explicit implementation, so calls made through an INotifyHandler reference land here
        /// rather than on the public Notify above. Its parameters are marshaled the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void NotifyHandler.INotifyHandler.Notify([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        
        /// <summary>
        /// Read-only from managed code and returned as a BSTR. It is reachable only through an
        /// INotifyHandler reference.
        /// </summary>
        extern string NotifyHandler.INotifyHandler.Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The setter's value is marked [In], so on assignment it flows only into the COM object.
        /// </summary>
        extern NotifyHandler.ePQ_NOTIFY_TYPE NotifyHandler.INotifyHandler.TypeFilter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Has the same get and [In] set shape as TypeFilter, but typed by the priority enum.
        /// </summary>
        extern NotifyHandler.ePQ_NOTIFY_PRIORITY NotifyHandler.INotifyHandler.PriorityFilter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// NotifyEvent is called late-bound through IDispatch by DISPID, so its DispId must stay 1 for
    /// incoming calls to match.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("45FF811B-5881-41E3-A2F7-7CC9B6199FE0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _INotifyConnPtEvents
    {
        /// <summary>
        /// Takes the same seven fields as Notify, in the same order and with the same marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void NotifyEvent([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
    }
    
    /// <summary>
    /// ComVisible(false) keeps this delegate out of anything exported to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _INotifyConnPtEvents_NotifyEventEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);

    /// <summary>
    /// Apart from zero for unknown, each priority is a distinct single bit, so values can be OR'ed:
    /// HIGH | MEDIUM gives 3. The enum carries no Flags attribute, though.
    /// </summary>
    public enum ePQ_NOTIFY_PRIORITY
    {
        NOTIFY_PRIORITY_UNKNOWN = 0,
        NOTIFY_PRIORITY_HIGH = 1,
        NOTIFY_PRIORITY_MEDIUM = 2,
        NOTIFY_PRIORITY_LOW = 4,
        NOTIFY_PRIORITY_TEST = 8,
    }

    /// <summary>
    /// Numbered consecutively from zero, so these values are single choices rather than bits.
    /// </summary>
    public enum ePQ_NOTIFY_SMTP_AUTHENTICATION
    {
        SMTP_AUTH_ANONYMOUS = 0,
        SMTP_AUTH_BASIC = 1,
        SMTP_AUTH_NTLM = 2,
    }

    /// <summary>
    /// Laid out like the priority enum, with zero for unknown and one bit per type: ERROR | INFO
    /// gives 5.
    /// </summary>
    public enum ePQ_NOTIFY_TYPE
    {
        NOTIFY_TYPE_UNKNOWN = 0,
        NOTIFY_TYPE_ERROR = 1,
        NOTIFY_TYPE_WARNING = 2,
        NOTIFY_TYPE_INFO = 4,
        NOTIFY_TYPE_TEST = 8,
    }
}
