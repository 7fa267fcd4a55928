/*
 * Declares the COM bindings for a native reader that opens a SharePoint content database from an
 * MDF file plus metadata and hands out the objects found under a path. Every method is an
 * InternalCall extern, so the runtime forwards each call to the COM object, and each also carries
 * the DispId used for late-bound dispatch. SharePointManager drives the reader in a fixed order:
 * Open once, then FindFirstSpsObject, FindNextSpsObject until it returns null, then
 * FindSpsObjectClose. Each returned object reports its metadata and, between its own Open and
 * Close, hands out its bytes through Read.
 */
namespace Alvovio.ELNETEC.SharePoint.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// ComImport with this Guid makes new SharePointDatabaseReaderClass() create the COM class with
    /// that CLSID; ClassInterfaceType.None means callers reach it only through the interfaces it
    /// implements, and (short)2 is the TypeLibTypeFlags.FCanCreate value.
    /// </summary>
    [Guid("D63F2B86-3298-4FE7-97CD-83B5A9CCDA5A"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    [ComImport]
    internal class SharePointDatabaseReaderClass : SharePointDatabaseReader, ISharePointDatabaseReader
    {
        /// <summary>
        /// The path travels as a VARIANT by reference; SharePointManager passes the caller's path
        /// object unchanged and always passes flag 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SharePointObject FindFirstSpsObject([MarshalAs(UnmanagedType.Struct), In] ref object fullPath, [In] uint flag);
        /// <summary>
        /// Returns the next match of the search that FindFirstSpsObject began, and the manager
        /// treats null as the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)][DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern SharePointObject FindNextSpsObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void FindSpsObjectClose();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern SharePointObject GetSpsObject([MarshalAs(UnmanagedType.BStr), In] string objectFullPath);
        /// <summary>
        /// isV3 receives the SharePointVersion value cast to int, so 0, 1 or 2 when called from the
        /// manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Open([MarshalAs(UnmanagedType.BStr), In] string dbName, [MarshalAs(UnmanagedType.BStr), In] string dbMdfFullPath, [MarshalAs(UnmanagedType.BStr), In] string dbMetaDataFolder, [MarshalAs(UnmanagedType.BStr), In] string dbMetaDataFile, [In] int isV3);
    }
    /// <summary>
    /// For a ComImport dual interface the declaration order sets the vtable slots, so these members
    /// must keep this order even though the class above lists them differently.
    /// </summary>
    [Guid("0C832138-3F2F-401D-A763-1F01251A64CD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ISharePointDatabaseReader
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Open([MarshalAs(UnmanagedType.BStr), In] string dbName, [MarshalAs(UnmanagedType.BStr), In] string dbMdfFullPath, [MarshalAs(UnmanagedType.BStr), In] string dbMetaDataFolder, [MarshalAs(UnmanagedType.BStr), In] string dbMetaDataFile, [In] int isV3);
        [DispId(2)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]
        SharePointObject FindFirstSpsObject([MarshalAs(UnmanagedType.Struct), In] ref object fullPath, [In] uint flag);
        [return: MarshalAs(UnmanagedType.Interface)][DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        SharePointObject FindNextSpsObject();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FindSpsObjectClose();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        SharePointObject GetSpsObject([In, MarshalAs(UnmanagedType.BStr)] string objectFullPath);
    }
    [Guid("E736B88F-1690-4FA6-9639-1EE7EC81A40F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ISharePointObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Open();
        /// <summary>
        /// Returns a VARIANT; ManagedSharePointObject expects it to hold a string array of path
        /// segments and takes the last one as the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)][DispId(2)]
        object Name();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        DateTime ModificationTime();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        long Size();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        uint IsFolder();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        uint Type();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        uint ServerTemplate();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        /// <summary>
        /// buffer is the first byte of a caller's array passed by reference, so the native side
        /// writes up to sizeIn bytes into it; the return is the count written, and SharePointFile
        /// stops copying when it is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        uint Read([In] uint sizeIn, [Out, In] ref byte buffer);
        /// <summary>
        /// Returned as an int; the wrapper treats any value above 0 as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int IsRetrievable();
    }
    [Guid("A2BA7908-EF1A-43C8-8D6B-67CD4AE52D1D"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SharePointObjectClass : SharePointObject, ISharePointObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern uint IsFolder();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int IsRetrievable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern DateTime ModificationTime();
        [return: MarshalAs(UnmanagedType.Struct)][DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Name();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Open();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern uint Read([In] uint sizeIn, [Out, In] ref byte buffer);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern uint ServerTemplate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern long Size();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern uint Type();
    }
}
