using System;
using System.Runtime.InteropServices;

namespace CommonSelectorsModel64
{
    // The coclass interfaces of the type library: each carries the IID of its class's default
    // interface and names the class that `new` creates.
    [ComImport]
    [Guid("972667FA-77ED-40D2-9D95-D898954C323A")]
    [CoClass(typeof(CCommonVolumeSelectorClass))]
    public interface CCommonVolumeSelector : ICommonVolumeSelector, _ISelectorEvents_Event
    {
    }

    [ComImport]
    [Guid("916DD16C-8F8B-4EE7-B4B7-A97F72BFF601")]
    [CoClass(typeof(CCommonFileSelectorClass))]
    public interface CCommonFileSelector : ICommonFileSelector
    {
    }

    [ComImport]
    [Guid("7F490F73-C8B2-4898-985D-6D6C6555779B")]
    [CoClass(typeof(CCommonSelectorSetClass))]
    public interface CCommonSelectorSet : ICommonSelectorSet
    {
    }

    [ComImport]
    [Guid("61B6D719-97BE-410D-8A48-9966DAD415FA")]
    [CoClass(typeof(CQualifiersClass))]
    public interface CQualifiers : IQualifiers
    {
    }

    /// <summary>
    /// A volume reference handed to AddVolRef. Its class and interface are not declared in this
    /// code base, so it is passed on as the object the caller made, with no members of its own here.
    /// </summary>
    public interface CVolRef
    {
    }

    /// <summary>Managed form of _ISelectorEvents: ExpandPath handlers are attached through the event provider.</summary>
    [ComEventInterface(typeof(_ISelectorEvents), typeof(_ISelectorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISelectorEvents_Event
    {
        event _ISelectorEvents_ExpandPathEventHandler ExpandPath;
    }

    public partial class CCommonVolumeSelectorClass
    {
        public virtual extern event _ISelectorEvents_ExpandPathEventHandler ExpandPath;
    }

    internal sealed partial class _ISelectorEvents_EventProvider
    {
        event _ISelectorEvents_ExpandPathEventHandler _ISelectorEvents_Event.ExpandPath
        {
            add { add_ExpandPath(value); }
            remove { remove_ExpandPath(value); }
        }

        ~_ISelectorEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Detaches every sink still advised and lets the connection point go.
        private void ReleaseSinks()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                foreach (_ISelectorEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
            }
        }
    }
}
