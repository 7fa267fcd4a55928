/*
 * Declares the managed side of a COM component so that .NET code can call it. The *Class types are
 * coclass wrappers: constructing one creates the COM object by its CLSID. The interfaces describe
 * the dual interfaces whose members the runtime forwards to that object. Calls run from managed
 * code, through an extern member with no managed body, into the COM object; results return only
 * through out parameters, through objects passed as IDispatch, or as exceptions raised from
 * failing HRESULTs. Events run the other way: the COM side calls API on the sink, which forwards
 * the call to m_APIDelegate and passes the reply back through dwMsgRet. GUIDs, DispIds, member
 * order and marshaling attributes must all keep matching the component's type library.
 */
namespace SreAPICom {
    /// <summary>
    /// FHidden keeps the sink out of type-library browsing. ClassInterfaceType.None stops the
    /// runtime from generating a class interface, so COM sees the sink only through the
    /// _ISreAPIEvents interface it implements. The class is sealed, so the forwarding in API cannot
    /// be overridden.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ISreAPIEvents_SinkHelper : _ISreAPIEvents {
        /// <summary>
        /// Every event callback goes to this delegate. It is a public field rather than an event,
        /// so assigning it replaces any earlier handler instead of adding to it. Setting it to null
        /// makes API do nothing, while the sink object itself stays in place.
        /// </summary>
        public _ISreAPIEvents_APIEventHandler m_APIDelegate;
        /// <summary>
        /// The constructor sets this to zero, and this class never reads or changes it afterwards.
        /// Any other value is written by the code outside the class that creates and registers the
        /// sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Signature must match _ISreAPIEvents exactly, with dwMsgRet as ref, or the interface dispatch
        /// will not bind. dwMsgRet comes in by reference, so whatever the handler writes is what the
        /// library reads back.
        /// </summary>
        public void API(uint msgId, object pIData, ref uint dwMsgRet) {
            // Invoking a null delegate would throw a NullReferenceException inside a callback that
            // the COM side started. This check turns the call into a no-op when no handler is set.
            if ((this.m_APIDelegate != null)) {
                // The handler receives dwMsgRet as out, so it has to assign a value before it returns.
                // That value replaces whatever the library passed in.
                this.m_APIDelegate(msgId, pIData, out dwMsgRet);
                // If no handler is set, dwMsgRet is left holding the library's own value, because the
                // parameter is ref and nothing writes to it.
                return;
            }
        }
        /// <summary>
        /// The constructor is internal, so only code inside this assembly can create sinks. Both
        /// fields start at their empty values, so a new sink stays inert until m_APIDelegate is
        /// assigned.
        /// </summary>
        internal _ISreAPIEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_APIDelegate = null;
        }
    }
    /// <summary>
    /// ComImport with a Guid makes this a coclass wrapper: new DriverInfoClass() asks COM to create
    /// the object registered under this CLSID, and construction throws a COMException if that class
    /// is not registered. Each member is extern with InternalCall, so the runtime supplies the call
    /// path into the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("23CD35FF-6438-41CD-BA2E-BB803003E9EA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DriverInfoClass : IDriverInfo, DriverInfo {
        
        /// <summary>
        /// DispId 1 must equal the DispId of Populate on IDriverInfo, because late-bound callers
        /// locate the member by this number. The argument is marshaled as an IDispatch pointer, so
        /// it must be an object that can be exposed through IDispatch, not a plain value such as a
        /// number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// Get has no return value and no out parameter. Any result it produces can therefore only
        /// show up in the object passed in or in this object's own state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    /// <summary>
    /// Uses the same wrapper pattern as DriverInfoClass, for the list type. Its DispIds run 1, 2,
    /// 3, 4, 6, 10. The gaps are fixed by the COM side, and each number here must keep matching the
    /// same member on IDriverInfoList.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E58CD894-8650-409A-A974-C173C15414E4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DriverInfoListClass : IDriverInfoList, DriverInfoList {
        
        /// <summary>
        /// This is DispId 1 again, like Populate on DriverInfoClass. DispIds are scoped to each
        /// interface, so equal numbers on different types do not clash.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// For an object parameter, UnmanagedType.Struct means a VARIANT. The runtime converts the
        /// managed value, for example an int, a string or a COM object, to the matching VARIANT
        /// type. A null reference travels as an empty VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object oData);
        
        /// <summary>
        /// Differs from Add only in marshaling. The argument crosses as an IDispatch pointer
        /// instead of a VARIANT, so it must be an object and cannot be a plain number or string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// Unlike the other string parameters, sSrdRootPath has no [In] attribute. A string passed
        /// by value is marshaled in one direction by default, so it behaves the same. It crosses as
        /// a BSTR, and a null string arrives as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetActiveDriversMissingFromSrd([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSrdRootPath);
        
        /// <summary>
        /// Both inputs are BSTRs and are passed in the order declared. Swapping sPelvetroPlat and
        /// sWindowsRootPath at a call site still compiles, since both are strings, so the compiler
        /// will not catch a mix-up. Nothing comes back except an exception when the COM call
        /// reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MineAndInject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPelvetroPlat, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sWindowsRootPath);
    }
    
    /// <summary>
    /// A coclass wrapper whose only member is Populate. Casting an instance to IErrInfo makes the
    /// runtime call QueryInterface with that interface's IID. If the object does not support the
    /// interface, the cast throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5DCB1292-FCD9-48F5-9C2E-DCA20206311B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ErrInfoClass : IErrInfo, ErrInfo {
        
        /// <summary>
        /// The IDispatch argument is passed in only, as the [In] attribute marks; no copy is
        /// marshaled back to the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    /// <summary>
    /// A coclass wrapper with the same Populate and Get pair, at DispIds 1 and 2, as
    /// DriverInfoClass, but under its own CLSID. The two wrapper types therefore create different
    /// COM objects.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4037FE7C-98D4-4B7F-8135-21B445F595ED")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class HardwareInfoClass : IHardwareInfo, HardwareInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// Get's DispId 2 must keep matching Get on IHardwareInfo. The class declaration and the
        /// interface declaration of each member must also agree on marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// The Guid on an interface is the IID used for QueryInterface. With no InterfaceType
    /// attribute, the runtime treats a ComImport interface as dual and calls it through the vtable
    /// in declaration order, after the seven IUnknown and IDispatch slots. Reordering, inserting or
    /// removing members shifts every later slot.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E68DFB17-E364-4B09-B36D-186CC2B95331")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IDriverInfo {
        
        /// <summary>
        /// The return type is void and PreserveSig is not set. The runtime therefore treats the
        /// native method as returning an HRESULT and throws a managed exception, often a
        /// COMException, when that HRESULT signals failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// Get sits in the second slot after the IDispatch methods. Moving it above Populate would
        /// make early-bound calls to one reach the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// Vtable calls use declaration position, while late-bound calls use the DispId. So DispIds 6
    /// and 10 create no gaps in the vtable: GetActiveDriversMissingFromSrd is still the fifth slot
    /// and MineAndInject the sixth.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0D2E674F-FA59-47C1-BEA7-66803661427B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IDriverInfoList {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// This is the same VARIANT marshaling as Add on DriverInfoListClass. If the two
        /// declarations disagreed, calls through the class and calls through the interface would
        /// marshal the argument differently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object oData);
        
        /// <summary>
        /// Add2 takes an IDispatch pointer where Add takes a VARIANT. A caller holding a plain
        /// value must use Add.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// The path crosses as a BSTR. The method returns nothing, so any list it builds can only
        /// be observed through later calls on the same object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetActiveDriversMissingFromSrd([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSrdRootPath);
        
        /// <summary>
        /// DispId 10 is the last member of this interface. New members would have to go after it to
        /// leave the existing vtable slots unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MineAndInject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPelvetroPlat, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sWindowsRootPath);
    }
    
    /// <summary>
    /// A dual interface with a single member, so its vtable holds just one slot after IDispatch,
    /// for Populate.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B737D216-D796-41DF-AF78-68429E8B3D79")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IErrInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// The same two-member layout as IDriverInfo, Populate then Get, but under a different IID. An
    /// object that supports one is not guaranteed to support the other.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("43F91D50-0BD1-4A83-ACA6-17BF56701FC7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IHardwareInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// Only Populate is declared, at DispId 1. A caller reaches it by casting a COM object to this
    /// interface, which triggers QueryInterface with this IID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("565E2426-1FAE-408F-AAEE-901C2A7A78E6")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IIdValuePair {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// Its five members occupy five consecutive vtable slots after the IDispatch methods, in the
    /// order written. GetLORVersion is the only member in this set that hands a value back through
    /// an out parameter.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F0FA0ABD-AB6C-44E8-B15E-F812C1D48E3B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ILORConfigInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// bCopySrdOnly is marshaled as a plain 32-bit integer, not as a bool, so the caller passes
        /// a number and the COM side decides how to interpret it. sSrdSrcPath crosses as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Install([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSrdSrcPath, [System.Runtime.InteropServices.In()] int bCopySrdOnly);
        
        /// <summary>
        /// UnInstall takes no arguments, so it acts only on state the COM object already holds.
        /// Success or failure is reported only through the HRESULT, which the runtime turns into an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnInstall();
        
        /// <summary>
        /// The value comes back as an unsigned 32-bit integer through the out parameter. A failing
        /// HRESULT becomes an exception, so code after the call runs only when the call succeeded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLORVersion(out uint pVer);
        
        /// <summary>
        /// sPath is the only input and crosses as a BSTR. Nothing is returned, so the caller learns
        /// of a failure only through an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteFolder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPath);
    }
    
    /// <summary>
    /// Populate then Get, at DispIds 1 and 2, the same pair that the info interfaces above use.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7BFCFBA4-5D96-4CD1-8924-993B5E36C0D6")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface INicInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// Populate and Get come first at DispIds 1 and 2, then the DispIds jump to 10 for
    /// SreGetLocalHostNICList, which sits in the third vtable slot.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4AD30052-4388-4D9E-8CDC-317BD0070394")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface INicInfoList {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// The only member here that takes no argument. Whatever it gathers must be read through
        /// later calls on this object, since it returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SreGetLocalHostNICList();
    }
    
    /// <summary>
    /// Mirrors the first five members of IDriverInfoList: the same DispIds 1, 2, 3, 4, 6, the same
    /// VARIANT and IDispatch marshaling, and a BSTR path last. Its IID differs, though, so a cast
    /// between the two interfaces is not implied.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B334C794-D8BD-4C09-8EF6-17E8BDD883EC")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IOpenStoragePluginList {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object oData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// Like GetActiveDriversMissingFromSrd, the path parameter has no [In] attribute and still
        /// marshals one way as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPluginListFromSrd([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSrdRootPath);
    }
    
    /// <summary>
    /// A single-member dual interface; Populate at DispId 1 is its only entry point.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7E2AEB8B-EFA1-4590-A4F5-4ABDF31113F0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdDriverFileInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// Also exposes only Populate. Any other data on such an object is reached through IDispatch by
    /// the COM side, not through members declared here.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("62C23464-EBD7-4C96-AA32-F5B0582874B7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdFileCopyProgress {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// Populate is followed by GetInfo, which takes a BSTR where every Populate takes an IDispatch
    /// object.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6052A141-9E24-406E-BFEA-7507BC22A058")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// ISrdTimeZoneInfo declares a GetInfo with the same signature and DispId 2. Calls still go
        /// through separate IIDs, so the two members are not interchangeable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetInfo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPelvetroLangId);
    }
    
    /// <summary>
    /// Another interface whose only member is Populate, at DispId 1.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("41D8A7A3-2721-4425-AA9D-F3DB6E8E257D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdKeyboardInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// This has the same shape as ISrdKeyboardInfo but its own IID. The runtime picks the interface
    /// by IID, never by shape.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("44111350-37E4-4A17-AA2D-5AB2EC3A51E5")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdLanguageInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// A Populate-only interface; a cast to it succeeds only if the COM object answers
    /// QueryInterface for this IID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9F55EB6E-02AD-459E-84DA-1F14D61363B3")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdStagingInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// This has the same Populate and GetInfo pair, with the same DispIds, as ISrdInfo.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D6664BDF-EC4D-4985-ADE7-6E25867926E5")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdTimeZoneInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetInfo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPelvetroLangId);
    }
    
    /// <summary>
    /// A Populate-only interface, declared with the same dual flags as the rest.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("18C7A9F7-FB91-4B5E-A14D-CDADB215B103")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdWimInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
    }
    
    /// <summary>
    /// The only interface here with properties. Populate takes the first slot, then each property's
    /// getter and setter take the next slots in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("EF542643-B040-43B8-AE30-E32CEA640513")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISrdWritableDevInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Populate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIData);
        
        /// <summary>
        /// A read-write property maps to two native methods, the getter then the setter, each with
        /// its own vtable slot. Both share DispId 2, as the property-get and property-put forms of
        /// one dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        string sManufacturer {
            // The returned BSTR is converted to a managed string, and a null BSTR becomes a null
            // string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            // [In] on the setter's value means the string is copied to native code only; nothing
            // the COM side does to it is copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// sDriveLetter follows sManufacturer, so its getter and setter take the next two slots.
        /// The property and both accessors must carry the same DispId, 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        string sDriveLetter {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// sFullName is the last property, at DispId 4. Its getter and setter are the final two
        /// slots of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        string sFullName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            // This setter is the last vtable slot of ISrdWritableDevInfo. Any member added after
            // it leaves the earlier slots where they are.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
