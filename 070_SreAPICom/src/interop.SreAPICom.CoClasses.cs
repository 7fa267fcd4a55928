using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SreAPICom
{

	/// <summary>
	/// The Guid is the CLSID activated by new IdValuePairClass(), so changing it binds to a
	/// different COM class, or throws a COMException if that class is not registered.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("CF5FDB8D-F933-4A76-A349-784622109083")]
	public class IdValuePairClass : IIdValuePair, IdValuePair
	{
		/// <summary>
		/// DispId fixes the dispatch identifier that late-bound callers use, so these numbers must
		/// keep matching the native type's numbering.
		/// </summary>
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}

	[ComImport, Guid("B9FA7882-565C-4C0E-9E5C-9946F6D27DF7"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class NicInfoClass : INicInfo, NicInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		[DispId(2), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Get([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}

	[ComImport, Guid("BE2856D2-668C-42CB-9592-870D5CC5F692"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class NicInfoListClass : INicInfoList, NicInfoList
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		[DispId(2), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Get([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		/// <summary>
		/// The numbering jumps from 2 to 10, so dispatch callers must use 10 for this member.
		/// </summary>
		[DispId(10), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void SreGetLocalHostNICList();
	}

	[ComImport, Guid("8EA61DB2-F9F0-4106-BBF1-73ABAAB13AE7"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class LORConfigInfoClass : ILORConfigInfo, LORConfigInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		[DispId(2), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Install([In, MarshalAs(UnmanagedType.BStr)] string sSrdSrcPath, [In] int bCopySrdOnly);
		[DispId(3), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void UnInstall();
		[DispId(4), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void GetLORVersion(out uint pVer);
		[DispId(5), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void DeleteFolder([In, MarshalAs(UnmanagedType.BStr)] string sPath);
	}

	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("337F8989-9A96-44F1-B42F-6FD6770ECEA0")]
	public class OpenStoragePluginListClass : IOpenStoragePluginList, OpenStoragePluginList
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		[DispId(2), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Get([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		[DispId(3), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Add([In, MarshalAs(UnmanagedType.Struct)] object oData);
		[DispId(4), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Add2([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		/// <summary>
		/// Dispatch id 5 is skipped, and without an [In] attribute this by-value string is still
		/// sent only into the native call.
		/// </summary>
		[DispId(6), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void GetPluginListFromSrd([MarshalAs(UnmanagedType.BStr)] string sSrdRootPath);
	}

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("B1E57C24-9FFD-44A4-A888-C72458EF27C2")]
	public class SrdDriverFileInfoClass : ISrdDriverFileInfo, SrdDriverFileInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("1CCC4235-1EF8-400B-9C70-EC98E563BDB9")]
	public class SrdFileCopyProgressClass : ISrdFileCopyProgress, SrdFileCopyProgress
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("3049AF05-55E5-4096-8567-78467FDFFEFB")]
	public class SrdInfoClass : ISrdInfo, SrdInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
		/// <summary>
		/// sPelvetroLangId is passed as a BSTR and forwarded unchanged to the native GetInfo.
		/// </summary>
		[DispId(2), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void GetInfo([In, MarshalAs(UnmanagedType.BStr)] string sPelvetroLangId);
	}

	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("E2731B8E-E54A-458A-83A1-337498EF5737"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SrdKeyboardInfoClass : ISrdKeyboardInfo, SrdKeyboardInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}

	/// <summary>
	/// Each class is activated through its own CLSID, so two classes with the same members cannot
	/// be swapped for one another.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("02C47B96-0E0D-44A6-A4A5-0B4CDA3152F7"), ClassInterface(ClassInterfaceType.None)]
	public class SrdLanguageInfoClass : ISrdLanguageInfo, SrdLanguageInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}

	/// <summary>
	/// SrdStagingInfoClass has the same single-Populate shape as SrdLanguageInfoClass above.
	/// </summary>
	[ComImport, Guid("2D06851E-1CFA-488C-AF19-5C82BBC4F253"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class SrdStagingInfoClass : ISrdStagingInfo, SrdStagingInfo
	{
		[DispId(1), MethodImpl( MethodImplOptions.InternalCall)]
		virtual public extern void Populate([In, MarshalAs(UnmanagedType.IDispatch)] object pIData);
	}
}
