using System.Runtime.InteropServices;

namespace NotifyHandler
{
    // The coclass interfaces tlbimp writes: each carries the IID of its class's default interface
    // and names the class that `new` creates.
    [ComImport, Guid("9A8A9BD9-F941-4301-A277-DE99E6413389"), CoClass(typeof(NotifyClass))]
    public interface Notify : INotify { }

    [ComImport, Guid("AA946280-2478-45B1-BD8A-402DFAF77D08"), CoClass(typeof(NotifyAppClass))]
    public interface NotifyApp : INotifyApp { }

    [ComImport, Guid("7E9D57D1-3ABB-4414-BA38-2677FB634559"), CoClass(typeof(NotifyConnPtClass))]
    public interface NotifyConnPt : INotifyConnPt, _INotifyConnPtEvents_Event { }

    [ComImport, Guid("52E5E46C-6854-41F9-89F7-C0D787D8CB13"), CoClass(typeof(NotifyEmailClass))]
    public interface NotifyEmail : INotifyEmail { }

    [ComImport, Guid("35AF302A-6108-444B-9085-84D14AD5C8A3"), CoClass(typeof(NotifySysEventClass))]
    public interface NotifySysEvent : INotifySysEvent { }

    [ComImport, Guid("8B142CCC-5B23-4CDE-81CA-8BC580395D55"), CoClass(typeof(NotifyLogClass))]
    public interface NotifyLog : INotifyLog { }

    [ComImport, Guid("EDCBE6B6-AA27-4A04-ADCE-7F4497329BA3"), CoClass(typeof(NotifySNMPTrapClass))]
    public interface NotifySNMPTrap : INotifySNMPTrap { }

    /// <summary>Managed form of _INotifyConnPtEvents: handlers are attached through the event provider.</summary>
    [ComEventInterface(typeof(_INotifyConnPtEvents), typeof(_INotifyConnPtEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _INotifyConnPtEvents_Event
    {
        event _INotifyConnPtEvents_NotifyEventEventHandler NotifyEvent;
    }
}
