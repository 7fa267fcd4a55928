/*
 * Declares managed bindings for COM selector objects, so .NET code can create them and call into
 * them through runtime-provided COM interop instead of managed method bodies. The file and volume
 * selector classes both expose the shared ICommonSelector properties, and each adds its own add
 * method. The selector set classes collect ICommonSelector instances, and the qualifiers class
 * adds, returns and clears string qualifiers. Selectors raise an ExpandPath event through the
 * dispatch-only _ISelectorEvents interface, and _ISelectorEvents_SinkHelper relays each such call
 * to a stored delegate that supplies the expanded path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CommonSelectorsModel64
{
    /// <summary>
    /// Handler signature for the ExpandPath event. The handler receives the path as a
    /// BSTR-marshaled string and must assign expandedPath, which goes back to the event source as a
    /// BSTR.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISelectorEvents_ExpandPathEventHandler([In, MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] out string expandedPath);

    /// <summary>
    /// Event sink: a selector calls ExpandPath on it through the _ISelectorEvents dispatch
    /// interface, and it relays the call to the delegate stored in m_ExpandPathDelegate.
    /// ClassInterface None means COM sees only _ISelectorEvents, not a generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ISelectorEvents_SinkHelper : _ISelectorEvents
    {
        /// <summary>
        /// Holds a single delegate field, so assigning it replaces any earlier handler, and a null
        /// value makes ExpandPath return null.
        /// </summary>
        public _ISelectorEvents_ExpandPathEventHandler m_ExpandPathDelegate;
        /// <summary>
        /// The constructor sets this to 0, and nothing else in this file reads or changes it.
        /// </summary>
        public int m_dwCookie;

        public void ExpandPath(string path, out string expandedPath)
        {
            // When a handler is present, its output passes straight through, and the return keeps
            // the null assignment below from overwriting it.
            if (m_ExpandPathDelegate != null)
            {
                m_ExpandPathDelegate(path, out expandedPath);
                return;
            }
            // An out parameter must be assigned on every path, so with no handler the caller gets
            // a null path back.
            expandedPath = null;
        }

        /// <summary>
        /// Internal, so only code in this assembly can create sinks; each one starts with no
        /// handler and m_dwCookie at 0.
        /// </summary>
        internal _ISelectorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ExpandPathDelegate = null;
        }
    }
    /// <summary>
    /// Bit flags: PATH, QUALIFIERS and VOLREFS are single bits, and each combined name is their OR.
    /// For example, PATH (1) | VOLREFS (4) = 5 = PATH_AND_VOLREFS, and 1|2|4 = 7 = ALL. There is no
    /// Flags attribute, but every value from 0 to 7 has its own name, so ToString prints one name
    /// for any combination.
    /// </summary>
    public enum eEXPANDED_PROPERTIES
    {
        EXPANDED_PROPERTIES_NONE = 0,
        EXPANDED_PROPERTIES_PATH = 1,
        EXPANDED_PROPERTIES_QUALIFIERS = 2,
        EXPANDED_PROPERTIES_VOLREFS = 4,
        EXPANDED_PROPERTIES_PATH_AND_QUALIFIERS = 3,
        EXPANDED_PROPERTIES_PATH_AND_VOLREFS = 5,
        EXPANDED_PROPERTIES_QUALIFIERS_AND_VOLREFS = 6,
        EXPANDED_PROPERTIES_ALL = 7,
    }

    /// <summary>
    /// Value read and written through ICommonSelector.Participation. INCLUDE is 0, so it is also
    /// what an unassigned field of this type holds.
    /// </summary>
    public enum ePARTICIPATION_TYPE
    {
        INCLUDE = 0,
        EXCLUDE = 1,
    }
    /// <summary>
    /// Outgoing event interface, dispatch-only, so ExpandPath is invoked through IDispatch with
    /// DispId 1 rather than through a vtable. The sink helper implements it.
    /// </summary>
    [ComImport]
    [Guid("AF646E79-2ACA-4B87-A67F-694D30CFDEE6")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISelectorEvents
    {
        /// <summary>
        /// InternalCall with the Runtime code type means the runtime supplies the body and routes
        /// the call to the COM object. The same pair on every extern member below works the same
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void ExpandPath([In, MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] out string expandedPath);
    }
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_ISelectorEvents))]
    [Guid("8992EBE7-98C4-4453-84A6-E5EC860D9A2F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class CCommonVolumeSelectorClass : ICommonVolumeSelector, CCommonVolumeSelector, _ISelectorEvents_Event, ICommonSelector
    {
        /// <summary>
        /// DispId 5 matches ICommonVolumeSelector.AddVolRef, so calls on the class and calls
        /// through the interface reach the same COM member. The volume reference is passed as a COM
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void AddVolRef([In, MarshalAs(UnmanagedType.Interface)] CVolRef pVolRef);
        /// <summary>
        /// ICommonSelector's properties are implemented explicitly, so on this class they are
        /// reachable only through an ICommonSelector reference, e.g.
        /// ((ICommonSelector)selector).Participation.
        /// </summary>
        extern eEXPANDED_PROPERTIES ICommonSelector.ExpandedFlags
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        extern ePARTICIPATION_TYPE ICommonSelector.Participation
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// The value crosses the boundary as a BSTR when read and when written.
        /// </summary>
        extern string ICommonSelector.ImplementationObject
        {
            [TypeLibFunc((short)0x40)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc((short)0x40)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

    }
    /// <summary>
    /// Dual interface, callable by vtable or through IDispatch using DispIds 0x203 to 0x205.
    /// FNonExtensible declares that no further members are added at run time.
    /// </summary>
    [ComImport]
    [Guid("61B6D719-97BE-410D-8A48-9966DAD415FA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IQualifiers
    {
        [DispId(0x203)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddQualifier([In, MarshalAs(UnmanagedType.BStr)] string ext);
        /// <summary>
        /// The qualifiers come back as a VARIANT (UnmanagedType.Struct on object), so the caller
        /// must check or cast the runtime type of the returned object.
        /// </summary>
        [DispId(0x204)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetQualifiers();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x205)]
        void ClearQualifiers();
    }
    
    /// <summary>
    /// Adds AddVolRef at DispId 5 to the ICommonSelector properties at DispIds 1 to 3, so the
    /// numbers do not clash.
    /// </summary>
    [ComImport]
    [Guid("972667FA-77ED-40D2-9D95-D898954C323A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICommonVolumeSelector : ICommonSelector
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void AddVolRef([In, MarshalAs(UnmanagedType.Interface)] CVolRef pVolRef);
    }

    /// <summary>
    /// Creatable file selector class that names _ISelectorEvents as its event source, just as the
    /// volume selector class does.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("2543B98A-66CE-429C-AE77-C3CD0118D913")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_ISelectorEvents))]
    [ComImport]
    // _ISelectorEvents_Event is not listed: its ExpandPath event cannot stand beside the ExpandPath
    // method in C#; handlers attach by casting the object to _ISelectorEvents_Event (ComSourceInterfaces).
    public class CCommonFileSelectorClass : ICommonFileSelector, CCommonFileSelector, ICommonSelector
    {
        /// <summary>
        /// DispId 7 matches ICommonFileSelector.AddQualifier, and the qualifier string is marshaled
        /// as a BSTR.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddQualifier([In, MarshalAs(UnmanagedType.BStr)] string qualifier);
        /// <summary>
        /// Parameterless method at DispId 8. It is a separate member from the ExpandPath event,
        /// which has DispId 1 on _ISelectorEvents and takes and returns path strings.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExpandPath();
        /// <summary>
        /// Explicit ICommonSelector implementation, as in the volume selector class, so these
        /// properties are read or set only through an ICommonSelector cast.
        /// </summary>
        extern eEXPANDED_PROPERTIES ICommonSelector.ExpandedFlags
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        extern ePARTICIPATION_TYPE ICommonSelector.Participation
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        extern string ICommonSelector.ImplementationObject
        {
            [TypeLibFunc((short)0x40)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc((short)0x40)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    /// <summary>
    /// Set class with no event source. It implements ICommonSelectorSet through its public methods
    /// and ICommonSelectorSet2 explicitly, and both use DispIds 3, 4 and 5 for add, get and clear.
    /// </summary>
    [ComImport]
    [Guid("CA90C4BE-F455-410C-86BC-3BC370A4E540")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CCommonSelectorSetClass : ICommonSelectorSet, CCommonSelectorSet, ICommonSelectorSet2
    {
        /// <summary>
        /// Accepts any ICommonSelector, so an instance of either selector class can be passed in as
        /// a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void AddSelector([In, MarshalAs(UnmanagedType.Interface)] ICommonSelector pSelector);
        /// <summary>
        /// Returned as a VARIANT-marshaled object, so the caller casts it to the type it expects.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetSelectors();
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearSelectors();
        /// <summary>
        /// Read-only, because ICommonSelectorSet2 declares only a getter. Being a uint, it cannot
        /// be negative.
        /// </summary>
        extern uint ICommonSelectorSet2.Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// A readable and writable uint that is reachable only through an ICommonSelectorSet2
        /// reference.
        /// </summary>
        extern uint ICommonSelectorSet2.PriorityLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// Explicit ICommonSelectorSet2 versions of the three set methods. They are bound
        /// separately from the public ones above, although they carry the same DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICommonSelectorSet2.AddSelector([In, MarshalAs(UnmanagedType.Interface)] ICommonSelector pSelector);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object ICommonSelectorSet2.GetSelectors();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICommonSelectorSet2.ClearSelectors();
        /// <summary>
        /// Exists only on ICommonSelectorSet2, at DispId 0x401 rather than the DispId 3 that
        /// ICommonSelector uses for its property of the same name.
        /// </summary>
        extern string ICommonSelectorSet2.ImplementationObject
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc((short)0x40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [TypeLibFunc((short)0x40)]
            set;
        }

    }
    /// <summary>
    /// Creatable qualifiers class. Its public methods carry IQualifiers' DispIds 0x203 to 0x205, so
    /// calls through IQualifiers and calls on the class reach the same COM members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1F7DD178-B60C-4864-BA02-79CD625AFE7B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class CQualifiersClass : IQualifiers, CQualifiers
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x203)]
        public virtual extern void AddQualifier([In, MarshalAs(UnmanagedType.BStr)] string ext);
        [DispId(0x204)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetQualifiers();
        [DispId(0x205)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearQualifiers();
    }
    /// <summary>
    /// Adds AddQualifier (DispId 7) and ExpandPath (DispId 8) to the ICommonSelector properties at
    /// DispIds 1 to 3.
    /// </summary>
    [Guid("916DD16C-8F8B-4EE7-B4B7-A97F72BFF601")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ICommonFileSelector : ICommonSelector
    {
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddQualifier([In, MarshalAs(UnmanagedType.BStr)] string qualifier);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void ExpandPath();
    }
    /// <summary>
    /// Base interface shared by the file and volume selectors and accepted by AddSelector on the
    /// sets. Each property carries its DispId both on the property and on its accessors.
    /// </summary>
    [ComImport]
    [Guid("00BDB8E4-E4C0-4962-95B1-3728F643B3D6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICommonSelector
    {
        /// <summary>
        /// Takes eEXPANDED_PROPERTIES values, including ORed combinations such as 3 for path plus
        /// qualifiers.
        /// </summary>
        [DispId(1)]
        eEXPANDED_PROPERTIES ExpandedFlags { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(2)]
        ePARTICIPATION_TYPE Participation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(2)] get; [DispId(2)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The string crosses as a BSTR in both directions, under DispId 3.
        /// </summary>
        [DispId(3)]
        string ImplementationObject { [TypeLibFunc((short)0x40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [TypeLibFunc((short)0x40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(3)] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
    /// <summary>
    /// Set interface with add, get and clear at DispIds 3 to 5; ICommonSelectorSet2 extends it.
    /// </summary>
    [Guid("7F490F73-C8B2-4898-985D-6D6C6555779B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ICommonSelectorSet
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void AddSelector([In, MarshalAs(UnmanagedType.Interface)] ICommonSelector pSelector);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetSelectors();
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearSelectors();
    }
    /// <summary>
    /// Extends ICommonSelectorSet with Count and PriorityLevel at DispIds 1 and 2, and repeats the
    /// three base methods with their DispIds 3 to 5. It also adds ImplementationObject at 0x401.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [Guid("6DB529AE-93AC-4F73-886A-8E115A91855C")]
    public interface ICommonSelectorSet2 : ICommonSelectorSet
    {
        /// <summary>
        /// Getter only, so callers can read the number of selectors but cannot set it.
        /// </summary>
        [DispId(1)]
        uint Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(2)]
        uint PriorityLevel { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void AddSelector([In, MarshalAs(UnmanagedType.Interface)] ICommonSelector pSelector);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetSelectors();
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearSelectors();
        /// <summary>
        /// The name matches ICommonSelector.ImplementationObject, but the DispId is different, so
        /// late-bound callers must use 0x401 on a set.
        /// </summary>
        [DispId(0x401)]
        string ImplementationObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short)0x40)] [DispId(0x401)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short)0x40)] [param: In] [DispId(0x401)] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
