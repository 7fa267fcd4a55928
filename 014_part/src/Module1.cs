/*
 * Declares the native entry points this class calls into and holds the managed helpers that start
 * up, register and shut down the native C++ side of the module. It also works directly on native
 * object layouts through raw byte offsets. Startup stores a failure message in a GCHandle kept in
 * the first four bytes of a LanguageSupport block, increments the shared counter hu, and runs aeb.
 * Shutdown paths decrement hu, and only the call that takes it to zero runs aee. The remaining
 * helpers count, allocate, copy and free contiguous element buffers described by
 * begin/end/capacity pointers at offsets 4, 8 and 12, and they tear down linked node trees that
 * end at a node whose flag byte is set.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;
using std;

internal partial class Module1
{
	/// <summary>
	/// Guard for OnProcessExit: Interlocked.Exchange sets it from 0 to 1, so the exit work runs at
	/// most once until ResetExitGuard writes 0 again. FixedAddressValueType keeps each of these
	/// statics at one address for the life of the domain, so a pointer taken to one stays valid.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitGuard;

	/// <summary>
	/// Shutdown progress flag; ResetShutdownState puts it back to NotRunning.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State shutdownState;

	/// <summary>
	/// Registration flag; ResetRegistered clears it to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isRegistered;

	/// <summary>
	/// Startup progress flag; ResetStartupState returns it to NotRunning.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State startupState;

	/// <summary>
	/// OnProcessExit does nothing while this is zero, even if the guard is still clear;
	/// ResetExitHandlerCount sets it to zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitHandlerCount;

	/// <summary>
	/// Loader progress flag; ResetLoaderState returns it to NotRunning.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State loaderState;

	/// <summary>
	/// Thread progress flag; ResetThreadState returns it to NotRunning.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State threadState;

	/// <summary>
	/// Capacity of the app-domain exit list, counted in entries; _initatexit_app_domain sets it to
	/// 32 for a 128-byte block, so each entry takes 4 bytes.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// GetHandleValue shows how a NativeHandle is read: its first int, when non-zero, is a GCHandle
	/// value.
	/// </summary>
	[FixedAddressValueType]
	internal static NativeHandle moduleToken;

	/// <summary>
	/// Start of the app-domain exit list block allocated by _initatexit_app_domain.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// One past the last used entry of the app-domain exit list; it equals the start pointer right
	/// after initialisation, which means the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// MethodImplOptions.Unmanaged marks this as implemented in native code, and PreserveSig passes
	/// the native return value back unchanged rather than turning it into an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _wmainCRTStartup();

	/// <summary>
	/// Native routine returning a raw pointer; the caller must treat it as opaque.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// From here on each import sets SetLastError, so the marshaller saves the thread's Win32 error
	/// after the call and Marshal.GetLastWin32Error can read it. Cdecl means the caller pops the
	/// arguments, and StdCall means the callee does.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	/// <summary>
	/// Win32 Sleep; p0 is the delay in milliseconds.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// InitializeNativeModule calls this with the message read back from the handle slot and the
	/// exception that stopped initialisation.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	/// <summary>
	/// Overload with only the message, for failures that have no managed exception object.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReportModuleFailure();

	/// <summary>
	/// OnNativeUnload calls this when cleanup after a failed load throws again; p0 is the load
	/// failure and p1 the cleanup failure, which may be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// RegisterUnloadEvents passes OnProcessExit here, so the exit logic is tied to the handler
	/// this import registers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterUnloadHandler(EventHandler p0);

	/// <summary>
	/// CRT exit processing without ending the process; RunNativeExitCallbacks calls it only while
	/// hx is set.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// ThisCall imports take the native object as p0, acting as the C++ this pointer; p1 is the
	/// source to copy from.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern af* ConstructNarrowString(af* p0, af* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyNarrowString(af* p0);

	/// <summary>
	/// Returns the character buffer of a narrow string object; GetExceptionMessage uses it on the
	/// string stored at byte 12 of a logic_error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetNarrowText(af* p0);

	/// <summary>
	/// The CopyableRecordA imports work on one wide string object; in the package lists below such
	/// objects sit 28 bytes apart.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* ConstructWideString(CopyableRecordA* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyWideString(CopyableRecordA* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* AppendWideText(CopyableRecordA* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* GetWideText(CopyableRecordA* p0);

	/// <summary>
	/// Native allocation of p0 bytes; the singleton getters below call it with 1092 and 52 and
	/// check the result for null before constructing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	/// <summary>
	/// Closes a kernel handle; ClosePipeHandle calls it and then zeroes the stored value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CloseHandle(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3);

	/// <summary>
	/// Single-argument native delete, used by every buffer release below; the two-argument overload
	/// further down is a separate managed method with an empty body.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteArray(void* p0);

	/// <summary>
	/// Loads string resource p1 from module p0 into buffer p2, whose size p3 is counted in
	/// characters.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	/// <summary>
	/// Native routine filling a JobInfo structure passed by pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InitializeJobInfo(JobInfo* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetEvent(void* p0);

	/// <summary>
	/// Copy-constructs a native exception object p0 from p1; the overloads further down construct
	/// from a message pointer or with no arguments.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ConstructException(exception* p0, exception* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyException(exception* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetExceptionText(exception* p0);

	/// <summary>
	/// Bounded wide copy: p1 is the size of the destination in characters and p3 the largest count
	/// to copy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

	/// <summary>
	/// Case-insensitive wide string comparison; zero means equal.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wcsicmp(char* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetNarrowLength(sbyte* p0);

	/// <summary>
	/// The U1 return marshalling reads a one-byte native bool, which is what the native side
	/// returns here.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CompareValues(int* p0, int* p1);

	/// <summary>
	/// Stream-state queries; each takes the native stream base object as this.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsStreamGood(ios_base* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStreamFlags(ios_base* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStreamWidth(ios_base* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStreamWidth(ios_base* p0, int p1);

	/// <summary>
	/// Sets the state of stream p0 to p1; the flag p2 is passed as a one-byte bool.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SetStreamState(aj* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ai* GetStreamBuffer(aj* p0);

	/// <summary>
	/// Constructs a sentry object in place at p0; DestroyStreamSentry is its matching teardown.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ak* ConstructStreamSentry(ak* p0);

	/// <summary>
	/// Writes one narrow character to buffer p0; PutStreamChars writes p2 characters from p1.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PutStreamChar(ai* p0, sbyte p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LockStreamBuffer(ai* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void UnlockStreamBuffer(ai* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ak* GetStreamTie(aj* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyStreamSentry(ak* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PutStreamChars(ai* p0, sbyte* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte GetStreamFill(aj* p0);

	/// <summary>
	/// Helpers of the C++ exception runtime, called by native exception filters and handlers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Posts message p1 with parameters p2 and p3 to the queue of thread p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int PostThreadMessageW(uint p0, uint p1, uint p2, int p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsExceptionPending();

	/// <summary>
	/// Native routine filling buffer p0 with a path; the size of p0 is fixed by the native side,
	/// not passed here.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAPMSettingsINIPath(char* p0);

	/// <summary>
	/// Registry writes: p0 is an open key, p1 the value name, p3 the value type, and p4 with length
	/// p5 the data.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegCloseKey(HKEY__* p0);

	/// <summary>
	/// Writes an event log entry; p7 points to p5 insertion strings and p8 to optional binary data.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReportEventW(void* p0, ushort p1, ushort p2, uint p3, void* p4, ushort p5, uint p6, char** p7, void* p8);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscat_s(char* p0, uint p1, char* p2);

	/// <summary>
	/// Creates an event object; p1 selects manual reset and p2 the initial signalled state.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

	/// <summary>
	/// Reports the status block p1 for the service handle p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetServiceStatus(SERVICE_STATUS_HANDLE__* p0, _SERVICE_STATUS* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	/// <summary>
	/// Service control imports follow; handles from OpenSCManagerW, OpenServiceW and CreateServiceW
	/// are released with CloseServiceHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ChangeServiceConfig2W(SC_HANDLE__* p0, uint p1, void* p2);

	/// <summary>
	/// Writes the path of module p0 into p1, capped at p2 characters; the return value is the
	/// number of characters written.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegCreateKeyW(HKEY__* p0, char* p1, HKEY__** p2);

	/// <summary>
	/// Waits on handle p0 for p1 milliseconds and returns a wait result code.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint WaitForSingleObject(void* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern SC_HANDLE__* OpenServiceW(SC_HANDLE__* p0, char* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StartServiceCtrlDispatcherW(_SERVICE_TABLE_ENTRYW* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern SC_HANDLE__* OpenSCManagerW(char* p0, char* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteService(SC_HANDLE__* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CloseServiceHandle(SC_HANDLE__* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* RegisterEventSourceW(char* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern SC_HANDLE__* CreateServiceW(SC_HANDLE__* p0, char* p1, char* p2, uint p3, uint p4, uint p5, uint p6, char* p7, char* p8, uint* p9, char* p10, char* p11, char* p12);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern af* ConstructNarrowString(af* p0, sbyte* p1);

	/// <summary>
	/// Raises a native C++ exception from object p0 described by throw information p1.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ApmSetLastError(uint p0);

	/// <summary>
	/// Number-to-text conversions: p0 is the value, p1 the output buffer and the last argument the
	/// radix.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* _itow(int p0, char* p1, int p2);

	/// <summary>
	/// CRT invalid-parameter handler; the iterator checks below call it when a range or container
	/// check fails.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int* _errno();

	/// <summary>
	/// Writes the computer name to p0; p1 is in/out, giving the buffer size and receiving the
	/// length written.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetComputerNameW(char* p0, uint* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wtoi(char* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ConstructException(exception* p0, sbyte** p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ConstructException(exception* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void exit(int p0);

	/// <summary>
	/// Critical section teardown; InitializeCriticalSection further down is its pairing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyApmLog(CAPMLog* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalFree(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// COM: CoInitialize must precede CoCreateInstance on a thread, and CoUninitialize ends it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CoInitialize(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Creates the COM object with class id p0 and asks for interface p3, written to p4.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VariantClear(tagVARIANT* p0);

	/// <summary>
	/// Allocates a COM BSTR copy of p0; SysFreeString releases it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocString(char* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* ConstructWideString(CopyableRecordA* p0);

	/// <summary>
	/// Replaces the content of wide string p0 with the text p1; SendPipeResponse clears the string
	/// first.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* AssignWideString(CopyableRecordA* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearWideString(CopyableRecordA* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GlobalFree(void* p0);

	/// <summary>
	/// Named-pipe imports: CreateNamedPipeW makes the pipe, ConnectNamedPipe waits for a client,
	/// optionally overlapped through p1, and DisconnectNamedPipe ends the session.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DisconnectNamedPipe(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// Reads the result of an overlapped operation; p3 non-zero waits for it to finish.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetOverlappedResult(void* p0, _OVERLAPPED* p1, uint* p2, int p3);

	/// <summary>
	/// Global heap allocation of p1 bytes with flags p0; GlobalFree releases it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GlobalAlloc(uint p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateNamedPipeW(char* p0, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, _SECURITY_ATTRIBUTES* p7);

	/// <summary>
	/// Alertable wait: p2 non-zero lets queued APCs run during the wait.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint WaitForSingleObjectEx(void* p0, uint p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ConnectNamedPipe(void* p0, _OVERLAPPED* p1);

	/// <summary>
	/// Flushes the stream object and returns it so calls can chain.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ak* FlushStream(ak* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* ConstructWideString(CopyableRecordA* p0, CopyableRecordA* p1);

	/// <summary>
	/// CRT file handle teardown; _wfopen further down opens such handles.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int fclose(_iobuf* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAPMPath(char* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetNativeStatus();

	/// <summary>
	/// Safe 64-bit conversion to text: p2 is the buffer size in characters and p3 the radix.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _ui64tow_s(ulong p0, char* p1, uint p2, int p3);

	/// <summary>
	/// Reads integer key p1 from section p0 of ini file p3, returning p2 when the key is missing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetPrivateProfileIntW(char* p0, char* p1, int p2, char* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _itow_s(int p0, char* p1, uint p2, int p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWideStringValue(CopyableRecordA* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern _iobuf* _wfopen(char* p0, char* p1);

	/// <summary>
	/// Creates directory p1 including any missing parent directories.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SHCreateDirectoryExW(HWND__* p0, char* p1, _SECURITY_ATTRIBUTES* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* malloc(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SetLastCommandBaseError(uint p0);

	/// <summary>
	/// File stream imports: OpenFileStream opens the object p0 on path p1, IsFileStreamOpen checks
	/// it, CloseFileStream closes it, and DestroyFileStream tears the object down.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFileStream(eg* p0);

	/// <summary>
	/// Writes p2 characters from p1 to stream p0 and returns the stream.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ag* WriteStreamChars(ag* p0, sbyte* p1, int p2);

	/// <summary>
	/// Moves the stream position by offset p1 relative to origin p2.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ag* SeekStream(ag* p0, int p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern al* GetStreamPosition(ag* p0, al* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern eg* OpenFileStream(eg* p0, char* p1, int p2, int p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsFileStreamOpen(eg* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CloseFileStream(eg* p0);

	/// <summary>
	/// Current time in seconds; when p0 is non-null it is written there too.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long _time64(long* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GetLocalOSLangID(CopyableRecordA* p0);

	/// <summary>
	/// Converts the narrow text p0 to a newly returned wide string; p1 is passed to the native
	/// side.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* TCHAR2WCHAR(sbyte* p0, uint p1);

	/// <summary>
	/// Opens or creates file p0 with access p1, sharing p2, disposition p4 and flags p5.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CoUninitialize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* _itoa(int p0, sbyte* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetWideStringLength(CopyableRecordA* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* _i64tow(long p0, char* p1, int p2);

	/// <summary>
	/// Sets locale category p0 to p1 and returns the resulting locale name.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* _wsetlocale(int p0, char* p1);

	/// <summary>
	/// Splits 64-bit time p0 into local calendar fields.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern tm* _localtime64(long* p0);

	/// <summary>
	/// Chooses between per-thread and global locale handling.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _configthreadlocale(int p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GetLocalTime(_SYSTEMTIME* p0);

	/// <summary>
	/// Directory enumeration: _wfindfirst64i32 returns a search handle, _wfindnext64i32 advances
	/// it, and _findclose releases it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wfindnext64i32(int p0, _wfinddata64i32_t* p1);

	/// <summary>
	/// Splits path p0 into drive, directory, name and extension buffers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _wsplitpath(char* p0, char* p1, char* p2, char* p3, char* p4);

	/// <summary>
	/// Formats time p3 by pattern p2 into p0 of p1 characters and returns the count written.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint wcsftime(char* p0, uint p1, char* p2, tm* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _findclose(int p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GetProductLanguageWithANSICodePage(CopyableRecordA* p0);

	/// <summary>
	/// Loads module p0 and returns its handle, or null on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

	/// <summary>
	/// Opens or creates registry key p1 under p0; the new key goes to p7 and the disposition to p8.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wfindfirst64i32(char* p0, _wfinddata64i32_t* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GetUniqueDateFormat(_SYSTEMTIME* p0, char* p1);

	/// <summary>
	/// Compares two wide string objects by content and returns a one-byte bool.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool WideStringsEqual(CopyableRecordA* p0, CopyableRecordA* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* AppendWideString(CopyableRecordA* p0, CopyableRecordA* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AssignWideStringFrom(CopyableRecordA* p0, CopyableRecordA* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPathOnSource(char* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* _ui64tow(ulong p0, char* p1, int p2);

	/// <summary>
	/// Stream insertion overloads for a bool and for an unsigned value; each returns the stream.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ak* WriteToStream(ak* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ak* WriteToStream(ak* p0, uint p1);

	/// <summary>
	/// Creates a waitable timer; p1 selects manual reset.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateWaitableTimerW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

	/// <summary>
	/// Ends the calling thread with exit code p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ExitThread(uint p0);

	/// <summary>
	/// Sleeps p0 milliseconds; p1 non-zero lets APCs end the sleep early.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint SleepEx(uint p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CancelWaitableTimer(void* p0);

	/// <summary>
	/// Native handler for a call to a pure virtual member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CopyableRecordA* AppendWideString(CopyableRecordA* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsWideStringEmpty(CopyableRecordA* p0);

	/// <summary>
	/// The result is false only when __native_dllmain_reason is 0 or 1 and __native_vcclrit_reason
	/// equals uint.MaxValue; every other combination gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeUnloading()
	{
		// A dllmain reason of uint.MaxValue skips both inner checks and returns true.
		if ((__native_dllmain_reason == uint.MaxValue ? 0 : 1) != 0)
		{
			// A vcclrit reason other than uint.MaxValue also returns true without looking further.
			if (__native_vcclrit_reason == uint.MaxValue)
			{
				// With vcclrit at uint.MaxValue the dllmain reason decides: 0 or 1 gives false,
				// and a value such as 3 gives true.
				return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// Ignores the cookie and always returns 0; the KeepAlive call takes a boxed int and has no
	/// other effect on the result.
	/// </summary>
	internal unsafe static int ReleaseCookie(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true at once when adk() is true and hr is false. Otherwise, when adl() is true and
	/// ht is false, it returns whether the native startup state is still uninitialized; in every
	/// remaining case it returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunNativeExit()
	{
		if (!(adk() && !hr))
		{
			if (adl() && !ht)
			{
				return __native_startup_state == __enative_startup_state.__uninitialized;
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Zeroing this makes OnProcessExit skip all work until the count is set again.
	/// </summary>
	internal static void ResetExitHandlerCount()
	{
		exitHandlerCount = 0;
	}

	/// <summary>
	/// Reopens the one-time gate in OnProcessExit, so a later call can run the exit callbacks
	/// again.
	/// </summary>
	internal static void ResetExitGuard()
	{
		exitGuard = 0;
	}

	internal static void ResetRegistered()
	{
		isRegistered = false;
	}

	internal static void ResetLoaderState()
	{
		loaderState = Progress.State.NotRunning;
	}

	internal static void ResetStartupState()
	{
		startupState = Progress.State.NotRunning;
	}

	internal static void ResetThreadState()
	{
		threadState = Progress.State.NotRunning;
	}

	internal static void ResetShutdownState()
	{
		shutdownState = Progress.State.NotRunning;
	}

	/// <summary>
	/// Stores the error text before calling adn(). This follows InitializeNativeModule, where the
	/// stored text is what a failure handler reports. The slot must already hold a live GCHandle,
	/// because casting a zero value to GCHandle throws.
	/// </summary>
	internal unsafe static void ReportDefaultDomainLoadFailure(LanguageSupport* languageSupport)
	{
		SetHandleMessage((e*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		adn();
	}

	/// <summary>
	/// The message is set before registering, so a failure during registration is reported with
	/// this text.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* languageSupport)
	{
		SetHandleMessage((e*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(OnProcessExit);
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the native exit callback, then clears hr. When hx is set it also calls _cexit, marks
	/// native startup as uninitialized and clears hx, so a second call skips _cexit. ht is cleared
	/// last, and the result is always 0 whatever the cookie.
	/// </summary>
	internal unsafe static int RunNativeExitCallbacks(void* cookie)
	{
		_exit_callback();
		hr = false;
		if (hx)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			hx = false;
		}
		ht = false;
		return 0;
	}

	/// <summary>
	/// PrePrepareMethod and the reliability contract prepare this handler ahead of time, so it can
	/// run while the process exits. It works only if exitHandlerCount is non-zero and it wins the
	/// exchange on exitGuard, so concurrent or repeated events run the body once.
	/// Interlocked.Decrement on hu returns the new value: with hu at 1 the result is 0, and aee()
	/// runs after the app exit callback; with hu at 2 only the callback runs.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnProcessExit(object source, EventArgs arguments)
	{
		if (exitHandlerCount != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0)
		{
			// The decrement happens before the callback, so whether aee() runs depends on the
			// count at entry and not on anything the callback does.
			bool flag = Interlocked.Decrement(ref hu) == 0;
			_app_exit_callback();
			if (flag)
			{
				aee();
			}
		}
	}

	/// <summary>
	/// Undoes the increment made by InitializeNativeModule and runs the same callback sequence as
	/// OnProcessExit, without the exitGuard gate. Any exception raised during this cleanup is
	/// rethrown as a nested load failure that also carries innerException, the error that caused
	/// the unload.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void OnNativeUnload(LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref hu) == 0;
			RunAppExitCallback();
			if (flag)
			{
				aee();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			// The general catch covers thrown objects that are not Exception; null is passed for
			// the second error in that case.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Sets the load-failure text, increments hu, and calls aeb. If anything throws, it undoes the
	/// increment through OnNativeUnload and rethrows as a module load failure using the stored
	/// message. The text is set first so that any step that fails reports it.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void InitializeNativeModule(LanguageSupport* languageSupport)
	{
		bool flag = false;
		// Constrained regions let the finally below run without interruption, so the increment of
		// hu and the setting of flag cannot be split by an asynchronous abort.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((e*)languageSupport, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try exists only so that its finally runs as a constrained region.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref hu);
				flag = true;
			}
			aeb(languageSupport);
		}
		catch (Exception ex)
		{
			// flag records whether hu was incremented; OnNativeUnload runs only in that case, so
			// the counter is never decremented below what this call added.
			if (flag)
			{
				OnNativeUnload(languageSupport, ex);
			}
			// The message is read back from the handle slot, so it reflects the last
			// SetHandleMessage before the failure.
			ThrowModuleLoadException(GetHandleMessage((e*)languageSupport), ex);
		}
		catch
		{
			if (flag)
			{
				OnNativeUnload(languageSupport, null);
			}
			ThrowModuleLoadException(GetHandleMessage((e*)languageSupport), null);
		}
	}

	/// <summary>
	/// Allocates the handle slot in place and returns the same pointer, mirroring a native
	/// constructor.
	/// </summary>
	internal unsafe static LanguageSupport* AllocateNativeHandle(LanguageSupport* self)
	{
		AllocateHandleSlot((e*)self);
		return self;
	}

	internal unsafe static void FreeNativeHandle(LanguageSupport* self)
	{
		FreeHandleSlot((e*)self);
	}

	/// <summary>
	/// GCHandle.Alloc with null makes a normal handle that has no target yet. Its value is stored
	/// as an int in the first four bytes of the block, and SetHandleMessage later fills in the
	/// target.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static e* AllocateHandleSlot(e* self)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Frees the handle and writes 0, so GetHandleValue then returns null. It must run once per
	/// allocation: a second call would cast 0 to GCHandle, which throws.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandleSlot(e* self)
	{
		((GCHandle)new IntPtr(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored int and replaces its target; the normal handle keeps
	/// the string alive until FreeHandleSlot.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static e* SetHandleMessage(e* self, string value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = value;
		return self;
	}

	/// <summary>
	/// Returns the string last stored by SetHandleMessage; the cast fails if the target was set to
	/// a value that is not a string.
	/// </summary>
	internal unsafe static string GetHandleMessage(e* self)
	{
		return (string)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Passes the address of aes to _atexit_m_appdomain; aes must keep a fixed address for as long
	/// as that registration lasts.
	/// </summary>
	internal unsafe static void RegisterAtexitAppDomain()
	{
		_atexit_m_appdomain(&aes);
	}

	/// <summary>
	/// Calls aep() only when the first aeq() check fails, then returns a fresh aeq() result, so
	/// false means aep() did not make the table ready.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool EnsureAtexitTable()
	{
		if (!aeq())
		{
			aep();
		}
		return aeq();
	}

	/// <summary>
	/// Allocates a 128-byte block and sets ig and ie to its start, which marks an empty list, with
	/// id as 32 entries of 4 bytes each. It returns 1 only when the table check succeeds, and 0
	/// otherwise, with nothing allocated. Marshal.AllocHGlobal throws OutOfMemoryException instead
	/// of returning null, and the block is not zeroed.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (EnsureAtexitTable() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			ig = (delegate*<void>*)intPtr.ToPointer();
			ie = ig;
			id = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup as _initatexit_m but for the app-domain list fields. It returns 1 even when the
	/// table check fails, in which case no block is allocated and the fields are left unchanged.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureAtexitTable() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)intPtr.ToPointer();
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns a boxed GCHandle built from the first int of the value, or null when that int is 0,
	/// the state FreeHandleSlot leaves behind.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetHandleValue(NativeHandle* value)
	{
		if (*(int*)value != 0)
		{
			return GCHandle.FromIntPtr(new IntPtr(*(int*)value));
		}
		return null;
	}

	/// <summary>
	/// typeof(ThisModule) anchors the lookup to the module that contains that type.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer value is used as an int metadata token, resolved in this module to a method
	/// handle, and that method's native entry point is returned as a function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer()
			.ToPointer();
	}

	/// <summary>
	/// The narrow string object sits 12 bytes into the logic_error; the result points into that
	/// object and is valid only while it lives.
	/// </summary>
	internal unsafe static sbyte* GetExceptionMessage(logic_error* self)
	{
		return GetNarrowText((af*)((byte*)self + 12));
	}

	internal unsafe static CAPMService* GetCapmServiceInstance()
	{
		if (mf == null)
		{
			CAPMService* ptr = (CAPMService*)@new(1092u);
			bool constructed = false;
			CAPMService* result;
			try
			{
				if (ptr != null)
				{
					result = agc(ptr);
					constructed = true;
				}
				else
				{
					result = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					delete(ptr);
				}
			}
			mf = result;
		}
		return mf;
	}

	/// <summary>
	/// Empty body: this two-argument overload frees nothing, so ConstructAt's failure path leaves
	/// the storage to its owner.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* placement)
	{
	}

	/// <summary>
	/// Zeroes only the begin, end and capacity-end pointers of the element buffer at byte 100,
	/// which marks it empty; the first 100 bytes are left as they are.
	/// </summary>
	internal unsafe static ProductInfo* InitProductInfo(ProductInfo* self)
	{
		cv* ptr = (cv*)((byte*)self + 100);
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
		return self;
	}

	/// <summary>
	/// Tears down the buffer at byte 100, which holds 76-byte elements, and the buffers nested
	/// inside each of them.
	/// </summary>
	internal unsafe static void DisposeProductInfo(ProductInfo* self)
	{
		DestroyProductInfos((cv*)((byte*)self + 100));
	}

	/// <summary>
	/// Frees the buffer of the record at byte 60 and zeroes its three pointers. It does not visit
	/// the elements, so anything they own is not released here.
	/// </summary>
	internal unsafe static void DisposeReleaseInfo(ReleaseInfo* self)
	{
		cu* ptr = (cu*)((byte*)self + 60);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// Count is (end - begin) / 100, or 0 when begin is null. For example, with begin 0x1000 and
	/// end 0x1190 there are 400 bytes, giving 4.
	/// </summary>
	internal unsafe static uint GetReleaseInfoCount(cu* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)self + 8) - (int)num) / 100;
		}
		return (uint)num2;
	}

	/// <summary>
	/// Always resets the three pointers first, so a false return (capacity 0) leaves an empty
	/// buffer. aht() runs when the capacity is above 42949672, the largest count for which capacity
	/// × 100 (4,294,967,200) still fits in 32 bits. Begin and end both start at the new block, and
	/// capacity-end is begin + capacity × 100; with capacity 3 at 0x2000 that is 0x212C.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocateReleaseInfos(cu* self, uint _Capacity)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		if (42949672 < _Capacity)
		{
			aht();
		}
		PackageInfo* ptr = ahv((CopyOnlyRecordB*)self, _Capacity);
		*(int*)((byte*)self + 4) = (int)ptr;
		*(int*)((byte*)self + 8) = (int)ptr;
		*(int*)((byte*)self + 12) = (int)_Capacity * 100 + (int)ptr;
		return true;
	}

	/// <summary>
	/// Frees the block and zeroes all three pointers, leaving an empty buffer that is safe to free
	/// again. The elements are not visited.
	/// </summary>
	internal unsafe static void FreeReleaseInfos(cu* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
	}

	/// <summary>
	/// Same count formula with a 76-byte element size; for example, 228 bytes between begin and end
	/// gives 3.
	/// </summary>
	internal unsafe static uint GetProductInfoCount(cv* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)self + 8) - (int)num) / 76;
		}
		return (uint)num2;
	}

	/// <summary>
	/// Same shape as AllocateReleaseInfos with a 76-byte element size. The bound 56512727 keeps
	/// capacity × 76 (4,294,967,252) within 32 bits; above it ahy() runs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocateProductInfos(cv* self, uint _Capacity)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		if (56512727 < _Capacity)
		{
			ahy();
		}
		ReleaseInfo* ptr = aia((CopyOnlyRecordC*)self, _Capacity);
		*(int*)((byte*)self + 4) = (int)ptr;
		*(int*)((byte*)self + 8) = (int)ptr;
		*(int*)((byte*)self + 12) = (int)_Capacity * 76 + (int)ptr;
		return true;
	}

	/// <summary>
	/// Disposes each 76-byte element from begin up to end, frees the block, and zeroes the
	/// pointers. A null begin skips straight to the zeroing.
	/// </summary>
	internal unsafe static void DestroyProductInfos(cv* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0)
		{
			ReleaseInfo* last = (ReleaseInfo*)(*(int*)((byte*)self + 8));
			ReleaseInfo* current = (ReleaseInfo*)num;
			if (current != last)
			{
				do
				{
					DisposeReleaseInfo((CopyOnlyRecordC*)self, current);
					current = (ReleaseInfo*)((byte*)current + 76);
				}
				while (current != last);
			}
			delete((void*)(*(int*)((byte*)self + 4)));
		}
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
	}

	/// <summary>
	/// Count of 116-byte elements; for example, 348 bytes between begin and end gives 3.
	/// </summary>
	internal unsafe static uint GetPackageInfoCount(cw* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)self + 8) - (int)num) / 116;
		}
		return (uint)num2;
	}

	/// <summary>
	/// The count is unused; the whole block goes to delete in one call.
	/// </summary>
	internal unsafe static void DeallocatePackageInfo(CopyOnlyRecordB* self, PackageInfo* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Disposes each 76-byte element in [_First, _Last) but frees no block; the caller owns the
	/// storage.
	/// </summary>
	internal unsafe static void DestroyReleaseInfoRange(cv* self, ReleaseInfo* _First, ReleaseInfo* _Last)
	{
		if (_First != _Last)
		{
			do
			{
				DisposeReleaseInfo((CopyOnlyRecordC*)self, _First);
				_First = (ReleaseInfo*)((byte*)_First + 76);
			}
			while (_First != _Last);
		}
	}

	internal unsafe static void DeallocateReleaseInfo(CopyOnlyRecordC* self, ReleaseInfo* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Builds a checked iterator: container pointer at offset 0 and element pointer at offset 4,
	/// pointing at begin. The result is zeroed first. If begin lies after end, the
	/// invalid-parameter handler is called before the iterator is filled in.
	/// </summary>
	internal unsafe static cq* CreateIteratorFromPackage(cw* self, cq* result)
	{
		ProductInfo* ptr = (ProductInfo*)(*(int*)((byte*)self + 4));
		*(int*)result = 0;
		if ((nuint)ptr > (uint)(*(int*)((byte*)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	internal unsafe static void DestroyProductInfoRange(cw* self, ProductInfo* _First, ProductInfo* _Last)
	{
		_Nonscalar_ptr_iterator_tag _Unchecked_type = default(_Nonscalar_ptr_iterator_tag);
		DisposeProductInfoRange(_First, _Last, (CopyOnlyRecordD*)self, _Unchecked_type);
	}

	internal unsafe static void DeallocateProductInfo(CopyOnlyRecordD* self, ProductInfo* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same as CreateIteratorFromPackage, for the buffer whose begin is read as PackageInfo.
	/// </summary>
	internal unsafe static cs* CreateIteratorFromRelease(cu* self, cs* result)
	{
		PackageInfo* ptr = (PackageInfo*)(*(int*)((byte*)self + 4));
		*(int*)result = 0;
		if ((nuint)ptr > (uint)(*(int*)((byte*)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	/// <summary>
	/// Builds an iterator at end rather than begin, after the same begin ≤ end check.
	/// </summary>
	internal unsafe static cs* CreateReverseIteratorFromRelease(cu* self, cs* result)
	{
		uint num = (uint)(*(int*)((byte*)self + 8));
		*(int*)result = 0;
		if ((uint)(*(int*)((byte*)self + 4)) > num)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)num;
		return result;
	}

	/// <summary>
	/// Iterator at begin for the 76-byte element buffer, with the same check.
	/// </summary>
	internal unsafe static ct* CreateIteratorFromProduct(cv* self, ct* result)
	{
		ReleaseInfo* ptr = (ReleaseInfo*)(*(int*)((byte*)self + 4));
		*(int*)result = 0;
		if ((nuint)ptr > (uint)(*(int*)((byte*)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	/// <summary>
	/// Iterator at end for the 76-byte element buffer.
	/// </summary>
	internal unsafe static ct* CreateReverseIteratorFromProduct(cv* self, ct* result)
	{
		uint num = (uint)(*(int*)((byte*)self + 8));
		*(int*)result = 0;
		if ((uint)(*(int*)((byte*)self + 4)) > num)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)num;
		return result;
	}

	/// <summary>
	/// Copies [_First, _Last) so that it ends at _Dest, working from the last element down. This
	/// keeps overlapping moves correct when the target lies after the source. The result is the new
	/// start: with 3 elements it is _Dest − 228. Each step uses CopyReleaseInfo, so nested buffers
	/// are deep-assigned.
	/// </summary>
	internal unsafe static ReleaseInfo* MoveReleaseInfoBackward(ReleaseInfo* _First, ReleaseInfo* _Last, ReleaseInfo* _Dest)
	{
		ReleaseInfo* result = (ReleaseInfo*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 76 * 76);
		ReleaseInfo* current = _Last;
		if (_First != _Last)
		{
			// The distance from source to target is the same for every element, so one offset
			// serves the whole loop.
			int offset = (int)((byte*)_Dest - (byte*)_Last);
			do
			{
				current = (ReleaseInfo*)((byte*)current - 76);
				CopyReleaseInfo((ReleaseInfo*)((byte*)current + offset), current);
			}
			while (current != _First);
		}
		return result;
	}

	/// <summary>
	/// Walks [_First, _Last) forward and gives every 116-byte element a copy of *_Val. num shrinks
	/// by 116 as _First grows by 116, so ptr2 + num always lands on the same bytes of _Val. Each
	/// element gets _Val's first 100 bytes as 50 shorts, then a deep assignment of the buffer at
	/// byte 100.
	/// </summary>
	internal unsafe static void MoveProductInfoBackward(ProductInfo* _First, ProductInfo* _Last, ProductInfo* _Val)
	{
		if (_First != _Last)
		{
			ProductInfo* ptr = (ProductInfo*)((byte*)_Val + 100);
			int num = (int)((byte*)_Val - (byte*)_First);
			do
			{
				ProductInfo* ptr2 = _First;
				uint num2 = 50u;
				do
				{
					*(short*)ptr2 = *(short*)((byte*)ptr2 + num);
					ptr2 = (ProductInfo*)((byte*)ptr2 + 2);
					num2--;
				}
				while (num2 > 0);
				AssignReleaseInfoVector((cv*)((byte*)_First + 100), (cv*)ptr);
				_First = (ProductInfo*)((byte*)_First + 116);
				num -= 116;
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// For each 116-byte element, releases the 76-byte elements in its buffer at byte 100, frees
	/// that buffer, and zeroes its pointers. The outer storage itself is not freed.
	/// </summary>
	internal unsafe static void DisposeProductInfoRange(ProductInfo* _First, ProductInfo* _Last, CopyOnlyRecordD* _Al, _Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				cv* ptr = (cv*)((byte*)_First + 100);
				uint num = (uint)(*(int*)((byte*)ptr + 4));
				if (num != 0)
				{
					ReleaseInfo* last = (ReleaseInfo*)(*(int*)((byte*)ptr + 8));
					ReleaseInfo* current = (ReleaseInfo*)num;
					if (current != last)
					{
						do
						{
							DisposeReleaseInfo((CopyOnlyRecordC*)ptr, current);
							current = (ReleaseInfo*)((byte*)current + 76);
						}
						while (current != last);
					}
					delete((void*)(*(int*)((byte*)ptr + 4)));
				}
				*(int*)((byte*)ptr + 4) = 0;
				*(int*)((byte*)ptr + 8) = 0;
				*(int*)((byte*)ptr + 12) = 0;
				_First = (ProductInfo*)((byte*)_First + 116);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Copies the first 60 bytes as 30 shorts, then deep-assigns the buffer at byte 60 so the two
	/// records do not share storage; returns _Left for chaining.
	/// </summary>
	internal unsafe static ReleaseInfo* CopyReleaseInfo(ReleaseInfo* _Left, ReleaseInfo* _Right)
	{
		for (int offset = 0; offset < 60; offset += 2)
		{
			*(short*)((byte*)_Left + offset) = *(short*)((byte*)_Right + offset);
		}
		AssignReleaseInfos((cu*)((byte*)_Left + 60), (cu*)((byte*)_Right + 60));
		return _Left;
	}

	/// <summary>
	/// Assigning a record to itself does nothing. An empty source goes to aji(_Left). Otherwise, if
	/// the target already holds at least as many elements, ajp copies them in place and end is
	/// reset to the source count. If the target's capacity is enough, the first leftCount elements
	/// are copied and ajq fills the rest. If not, the old block is freed and a new one of the
	/// source count is allocated and filled. Example: source 5, target count 2, capacity 4 goes the
	/// reallocation way.
	/// </summary>
	internal unsafe static cu* AssignReleaseInfos(cu* _Left, cu* _Right)
	{
		if (_Left != _Right)
		{
			uint rightFirst = (uint)(*(int*)((byte*)_Right + 4));
			int rightLast = 0;
			int rightCount = 0;
			if (rightFirst != 0)
			{
				rightLast = *(int*)((byte*)_Right + 8);
				rightCount = (rightLast - (int)rightFirst) / 100;
			}
			if (rightCount == 0)
			{
				aji(_Left);
			}
			else
			{
				uint leftFirst = (uint)(*(int*)((byte*)_Left + 4));
				int leftCount = ((leftFirst == 0) ? 0 : ((*(int*)((byte*)_Left + 8) - (int)leftFirst) / 100));
				// Unsigned comparisons; the counts are never negative because end is never before
				// begin.
				if ((uint)rightCount <= (uint)leftCount)
				{
					ajp((PackageInfo*)rightFirst, (PackageInfo*)rightLast, (PackageInfo*)leftFirst);
					uint newFirst = (uint)(*(int*)((byte*)_Right + 4));
					int newCount = ((newFirst == 0) ? 0 : ((*(int*)((byte*)_Right + 8) - (int)newFirst) / 100));
					*(int*)((byte*)_Left + 8) = newCount * 100 + *(int*)((byte*)_Left + 4);
				}
				else
				{
					int leftCapacity = ((leftFirst == 0) ? 0 : ((*(int*)((byte*)_Left + 12) - (int)leftFirst) / 100));
					if ((uint)rightCount <= (uint)leftCapacity)
					{
						// middle marks the point in the source up to which target elements already
						// exist; the elements after it are built fresh.
						PackageInfo* middle = (PackageInfo*)(GetReleaseInfoCount(_Left) * 100 + rightFirst);
						ajp((PackageInfo*)rightFirst, middle, (PackageInfo*)leftFirst);
						*(int*)((byte*)_Left + 8) = (int)ajq(_Left, middle, (PackageInfo*)(*(int*)((byte*)_Right + 8)), (PackageInfo*)(*(int*)((byte*)_Left + 8)));
					}
					else
					{
						// The old elements are not visited before the block is freed.
						if (leftFirst != 0)
						{
							delete((void*)leftFirst);
						}
						if (AllocateReleaseInfos(_Left, GetReleaseInfoCount(_Right)))
						{
							*(int*)((byte*)_Left + 8) = (int)ajq(_Left, (PackageInfo*)(*(int*)((byte*)_Right + 4)), (PackageInfo*)(*(int*)((byte*)_Right + 8)), (PackageInfo*)(*(int*)((byte*)_Left + 4)));
						}
					}
				}
			}
		}
		return _Left;
	}

	/// <summary>
	/// Same three cases as AssignReleaseInfos for 76-byte elements, with two differences. When
	/// shrinking, every target element beyond the copied range is disposed before end is moved
	/// back. When reallocating, the old elements are destroyed first, and then the block is freed.
	/// </summary>
	internal unsafe static cv* AssignReleaseInfoVector(cv* _Left, cv* _Right)
	{
		if (_Left != _Right)
		{
			uint rightFirst = (uint)(*(int*)((byte*)_Right + 4));
			int rightLast = 0;
			int rightCount = 0;
			if (rightFirst != 0)
			{
				rightLast = *(int*)((byte*)_Right + 8);
				rightCount = (rightLast - (int)rightFirst) / 76;
			}
			if (rightCount == 0)
			{
				ajj(_Left);
			}
			else
			{
				uint leftFirst = (uint)(*(int*)((byte*)_Left + 4));
				int leftCount = ((leftFirst == 0) ? 0 : ((*(int*)((byte*)_Left + 8) - (int)leftFirst) / 76));
				if ((uint)rightCount <= (uint)leftCount)
				{
					ReleaseInfo* ptr = MoveRangeForward((ReleaseInfo*)rightFirst, (ReleaseInfo*)rightLast, (ReleaseInfo*)leftFirst);
					ReleaseInfo* ptr2 = (ReleaseInfo*)(*(int*)((byte*)_Left + 8));
					// Elements from the returned position up to the old end are surplus and are
					// disposed; for 5 old and 3 new elements that is 2.
					if (ptr != ptr2)
					{
						do
						{
							DisposeReleaseInfo((CopyOnlyRecordC*)_Left, ptr);
							ptr = (ReleaseInfo*)((byte*)ptr + 76);
						}
						while (ptr != ptr2);
					}
					uint newFirst = (uint)(*(int*)((byte*)_Right + 4));
					int newCount = ((newFirst == 0) ? 0 : ((*(int*)((byte*)_Right + 8) - (int)newFirst) / 76));
					*(int*)((byte*)_Left + 8) = newCount * 76 + *(int*)((byte*)_Left + 4);
				}
				else
				{
					int leftCapacity = ((leftFirst == 0) ? 0 : ((*(int*)((byte*)_Left + 12) - (int)leftFirst) / 76));
					if ((uint)rightCount <= (uint)leftCapacity)
					{
						ReleaseInfo* middle = (ReleaseInfo*)(GetProductInfoCount(_Left) * 76 + rightFirst);
						MoveRangeForward((ReleaseInfo*)rightFirst, middle, (ReleaseInfo*)leftFirst);
						*(int*)((byte*)_Left + 8) = (int)ajs(_Left, middle, (ReleaseInfo*)(*(int*)((byte*)_Right + 8)), (ReleaseInfo*)(*(int*)((byte*)_Left + 8)));
					}
					else
					{
						if (leftFirst != 0)
						{
							DestroyReleaseInfoRange(_Left, (ReleaseInfo*)leftFirst, (ReleaseInfo*)(*(int*)((byte*)_Left + 8)));
							delete((void*)(*(int*)((byte*)_Left + 4)));
						}
						if (AllocateProductInfos(_Left, GetProductInfoCount(_Right)))
						{
							*(int*)((byte*)_Left + 8) = (int)ajs(_Left, (ReleaseInfo*)(*(int*)((byte*)_Right + 4)), (ReleaseInfo*)(*(int*)((byte*)_Right + 8)), (ReleaseInfo*)(*(int*)((byte*)_Left + 4)));
						}
					}
				}
			}
		}
		return _Left;
	}

	/// <summary>
	/// Frees the buffer at byte 60 of the element and zeroes its pointers; self is unused.
	/// </summary>
	internal unsafe static void DisposeReleaseInfo(CopyOnlyRecordC* self, ReleaseInfo* _Ptr)
	{
		cu* ptr = (cu*)((byte*)_Ptr + 60);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// self is unused; releases the buffer at byte 100 of the element and the elements inside it.
	/// </summary>
	internal unsafe static void DisposeProductInfo(CopyOnlyRecordD* self, ProductInfo* _Ptr)
	{
		DestroyProductInfos((cv*)((byte*)_Ptr + 100));
	}

	/// <summary>
	/// Copies front to back, which is correct when the target lies before the source or does not
	/// overlap it. It returns the position after the last copied element, _Dest + n × 76; for 2
	/// elements that is _Dest + 152.
	/// </summary>
	internal unsafe static ReleaseInfo* MoveRangeForward(ReleaseInfo* _First, ReleaseInfo* _Last, ReleaseInfo* _Dest)
	{
		ReleaseInfo* result = (ReleaseInfo*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 76 * 76);
		ReleaseInfo* current = _First;
		if (_First != _Last)
		{
			int offset = (int)((byte*)_Dest - (byte*)_First);
			do
			{
				CopyReleaseInfo((ReleaseInfo*)((byte*)current + offset), current);
				current = (ReleaseInfo*)((byte*)current + 76);
			}
			while (current != _Last);
		}
		return result;
	}

	/// <summary>
	/// Copies 116-byte elements from the end backwards, so that the last one ends just before
	/// _Dest, and returns the new start. Each step copies 100 bytes as 50 shorts and then
	/// deep-assigns the buffer at byte 100. For 2 elements the result is _Dest − 232.
	/// </summary>
	internal unsafe static ProductInfo* MoveProductInfoRange(ProductInfo* _First, ProductInfo* _Last, ProductInfo* _Dest, forward_iterator_tag iteratorTag, _Nonscalar_ptr_iterator_tag uncheckedTag, _Range_checked_iterator_tag rangeTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (ProductInfo*)((byte*)_Last - 116);
				_Dest = (ProductInfo*)((byte*)_Dest - 116);
				ProductInfo* ptr = _Dest;
				int num = (int)((byte*)_Last - (byte*)_Dest);
				uint num2 = 50u;
				do
				{
					*(short*)ptr = *(short*)((byte*)ptr + num);
					ptr = (ProductInfo*)((byte*)ptr + 2);
					num2--;
				}
				while (num2 > 0);
				AssignReleaseInfoVector((cv*)((byte*)_Dest + 100), (cv*)((byte*)_Last + 100));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Clears the variant in place; its storage stays where it is.
	/// </summary>
	internal unsafe static void ClearVariant(_variant_t* self)
	{
		VariantClear((tagVARIANT*)self);
	}

	/// <summary>
	/// Always reports 1; self is not read.
	/// </summary>
	internal unsafe static int CanReadPipe(CNPipeCommunicationInterface* self)
	{
		return 1;
	}

	internal unsafe static int CanWritePipe(CNPipeCommunicationInterface* self)
	{
		return 1;
	}

	/// <summary>
	/// The response string sits 12 bytes into the object. It is cleared and then assigned, so
	/// earlier text never remains.
	/// </summary>
	internal unsafe static void SendPipeResponse(CNPipeCommunicationInterface* self, char* in_Response)
	{
		CNPipeCommunicationInterface* ptr = (CNPipeCommunicationInterface*)((byte*)self + 12);
		ClearWideString((CopyableRecordA*)ptr);
		AssignWideString((CopyableRecordA*)ptr, in_Response);
	}

	/// <summary>
	/// Hands the object to ako and reports 1 whatever ako did.
	/// </summary>
	internal unsafe static int ClosePipeConnection(CNPipeCommunicationInterface* self)
	{
		ako(self);
		return 1;
	}

	internal unsafe static int IsPipeConnected(CNPipeCommunicationInterface* self)
	{
		return 1;
	}

	/// <summary>
	/// Shares the lazy singleton in vr with AfxGetServiceApp and AfxGetAppThread, so whichever runs
	/// first creates it and the others reuse it. The result is the pointer stored at byte 28 of
	/// that object. The construct-or-free handling matches GetCapmServiceInstance.
	/// </summary>
	internal unsafe static CProductsManager* AfxGetProductsManager()
	{
		if (vr == null)
		{
			CPatchManagerServiceApp* ptr = (CPatchManagerServiceApp*)@new(52u);
			bool constructed = false;
			CPatchManagerServiceApp* result;
			try
			{
				if (ptr != null)
				{
					result = akq(ptr);
					constructed = true;
				}
				else
				{
					result = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					delete(ptr);
				}
			}
			vr = result;
		}
		return (CProductsManager*)(*(int*)((byte*)vr + 28));
	}

	/// <summary>
	/// Returns the shared vr singleton itself, creating it first if needed.
	/// </summary>
	internal unsafe static CPatchManagerServiceApp* AfxGetServiceApp()
	{
		if (vr == null)
		{
			CPatchManagerServiceApp* ptr = (CPatchManagerServiceApp*)@new(52u);
			bool constructed = false;
			CPatchManagerServiceApp* result;
			try
			{
				if (ptr != null)
				{
					result = akq(ptr);
					constructed = true;
				}
				else
				{
					result = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					delete(ptr);
				}
			}
			vr = result;
		}
		return vr;
	}

	/// <summary>
	/// Returns the pointer stored at byte 16 of the shared vr singleton.
	/// </summary>
	internal unsafe static CAPMAppManagerThread* AfxGetAppThread()
	{
		if (vr == null)
		{
			CPatchManagerServiceApp* ptr = (CPatchManagerServiceApp*)@new(52u);
			bool constructed = false;
			CPatchManagerServiceApp* result;
			try
			{
				if (ptr != null)
				{
					result = akq(ptr);
					constructed = true;
				}
				else
				{
					result = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					delete(ptr);
				}
			}
			vr = result;
		}
		return (CAPMAppManagerThread*)(*(int*)((byte*)vr + 16));
	}

	/// <summary>
	/// Stores the value at byte 4 of the object and always reports 1.
	/// </summary>
	internal unsafe static int SetServiceParameter(CPatchManagerServiceApp* self, int IParam1)
	{
		*(int*)((byte*)self + 4) = IParam1;
		return 1;
	}

	/// <summary>
	/// The request body starts at byte 332 of the request.
	/// </summary>
	internal unsafe static void ResetRequest(stRequest* self)
	{
		ReleaseRequestBody((RequestBody*)((byte*)self + 332));
	}

	/// <summary>
	/// The buffer pointers sit at bytes 4, 8 and 12 of the body. Each 116-byte element is released
	/// with its nested buffers, then the block is freed, and all three pointers are zeroed even
	/// when begin was null.
	/// </summary>
	internal unsafe static void ReleaseRequestBody(RequestBody* self)
	{
		RequestBody* ptr = (RequestBody*)((byte*)self + 4);
		uint num = (uint)(*(int*)ptr);
		if (num != 0)
		{
			_Nonscalar_ptr_iterator_tag _Unchecked_type = default(_Nonscalar_ptr_iterator_tag);
			DisposeProductInfoRange((ProductInfo*)num, (ProductInfo*)(*(int*)((byte*)self + 8)), (CopyOnlyRecordD*)self, _Unchecked_type);
			delete((void*)(*(int*)ptr));
		}
		*(int*)ptr = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
	}

	/// <summary>
	/// Closes the handle at byte 4 only if it is non-zero, then zeroes it and the value at byte 8.
	/// It returns 1 whether or not anything was closed.
	/// </summary>
	internal unsafe static int ClosePipeHandle(CProductsManager* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0)
		{
			CloseHandle((void*)num);
			*(int*)((byte*)self + 4) = 0;
			*(int*)((byte*)self + 8) = 0;
		}
		return 1;
	}

	internal unsafe static void DestroyKeyString(ez* self)
	{
		DestroyWideString((CopyableRecordA*)self);
	}

	internal unsafe static void DestroyValueString(fb* self)
	{
		DestroyWideString((CopyableRecordA*)self);
	}

	/// <summary>
	/// Zeroes the three pointers of the body buffer at byte 332 so a later release sees it empty.
	/// </summary>
	internal unsafe static stRequest* InitRequest(stRequest* self)
	{
		RequestBody* ptr = (RequestBody*)((byte*)self + 332);
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
		return self;
	}

	/// <summary>
	/// The response body starts at byte 8528; zeroing its pointers marks it empty for
	/// ReleaseResponseBody.
	/// </summary>
	internal unsafe static stResponse* InitResponse(stResponse* self)
	{
		ResponseBody* ptr = (ResponseBody*)((byte*)self + 8528);
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
		return self;
	}

	/// <summary>
	/// Releases each 116-byte element of the body at byte 8528, together with its nested buffers,
	/// then frees the block.
	/// </summary>
	internal unsafe static void ReleaseResponseBody(stResponse* self)
	{
		ReleaseResponseProductInfos((fc*)((byte*)self + 8528));
	}

	/// <summary>
	/// Builds an iterator holding the container at offset 0 and the pointer stored at the
	/// container's byte 4.
	/// </summary>
	internal unsafe static et.iterator* CreateIterator(et* self, et.iterator* result)
	{
		*(int*)((byte*)result + 4) = *(int*)((byte*)self + 4);
		*(int*)result = (int)self;
		return result;
	}

	/// <summary>
	/// Both iterators must belong to the same non-null container, otherwise the invalid-parameter
	/// handler is called. Equality is then decided by the element pointers at byte 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsConstIteratorEqual(et.const_iterator* self, et.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Same container check as IsConstIteratorEqual, with the opposite result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsConstIteratorNotEqual(et.const_iterator* self, et.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) != *(int*)((byte*)_Right + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsConstIteratorNotEqualEx(er.const_iterator* self, er.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) != *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Zeroes both halves of the pair, giving an iterator with no container.
	/// </summary>
	internal unsafe static cq* ClearPair(cq* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same container check and element comparison as the other inequality tests.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPairNotEqual(cz* self, cz* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) != *(int*)((byte*)_Right + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsConstIteratorEqualEx(fg.const_iterator* self, fg.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Checked iterator at the start of the 28-byte wide string list; the handler is called if
	/// begin lies after end.
	/// </summary>
	internal unsafe static fj* GetPackageListBegin(fi* self, fj* result)
	{
		CopyableRecordA* ptr = (CopyableRecordA*)(*(int*)((byte*)self + 4));
		*(int*)result = 0;
		if ((nuint)ptr > (uint)(*(int*)((byte*)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	/// <summary>
	/// Checked iterator at the end of the same list, after the same begin ≤ end check.
	/// </summary>
	internal unsafe static fj* GetPackageListEnd(fi* self, fj* result)
	{
		CopyableRecordA* ptr = (CopyableRecordA*)(*(int*)((byte*)self + 8));
		*(int*)result = 0;
		if ((uint)(*(int*)((byte*)self + 4)) > (nuint)ptr)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	/// <summary>
	/// Count of 28-byte strings; for example, 84 bytes between begin and end gives 3.
	/// </summary>
	internal unsafe static uint GetPackageCount(fi* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)self + 8) - (int)num) / 28;
		}
		return (uint)num2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPairNotEqualEx(fk* self, fk* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) != *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Releases each 116-byte element, frees the block, and zeroes the pointers. The zeroing
	/// happens even when begin was null.
	/// </summary>
	internal unsafe static void ReleaseResponseProductInfos(fc* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0)
		{
			ResponseProductInfo* last = (ResponseProductInfo*)(*(int*)((byte*)self + 8));
			ResponseProductInfo* current = (ResponseProductInfo*)num;
			if (current != last)
			{
				do
				{
					ReleaseResponseProductInfo(current);
					current = (ResponseProductInfo*)((byte*)current + 116);
				}
				while (current != last);
			}
			delete((void*)(*(int*)((byte*)self + 4)));
		}
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
	}

	/// <summary>
	/// Returns the address of the pointer field at offset 0 of the node.
	/// </summary>
	internal unsafe static fl._Node** GetNodeLeftChildPointer(fl._Node* _Pnode)
	{
		return (fl._Node**)_Pnode;
	}

	/// <summary>
	/// Returns the address of the pointer field at offset 8 of the node.
	/// </summary>
	internal unsafe static fl._Node** GetNodeRightChildPointer(fl._Node* _Pnode)
	{
		return (fl._Node**)((byte*)_Pnode + 8);
	}

	/// <summary>
	/// Recursively frees the subtree reached through offset 8, then moves to the node at offset 0,
	/// destroys the current node's string at byte 12, and deletes the current node. It repeats
	/// until it reaches a node whose byte 45 is non-zero; that node is neither destroyed nor freed.
	/// The next pointer is read before the delete so freed memory is never read.
	/// </summary>
	internal unsafe static void DestroyNodeTree(er* self, fl._Node* _Rootnode)
	{
		fl._Node* ptr = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 45) == 0)
		{
			er* ptr2 = (er*)((byte*)self + 1);
			do
			{
				DestroyNodeTree(self, (fl._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (fl._Node*)(*(int*)ptr);
				DestroyNodeValueAlt((fp*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 45) == 0);
		}
	}

	/// <summary>
	/// The int at byte 4 of the container is a node address; the result is the address of that
	/// node's field at offset 4.
	/// </summary>
	internal unsafe static fl._Node** GetNodeHeadPointerFromTree(er* self)
	{
		return (fl._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	internal unsafe static std.fm._Node** GetNodeHeadPointerAlt(std.fm._Node* _Pnode)
	{
		return (std.fm._Node**)_Pnode;
	}

	internal unsafe static std.fm._Node** GetNodeRightPointerAlt(std.fm._Node* _Pnode)
	{
		return (std.fm._Node**)((byte*)_Pnode + 8);
	}

	internal unsafe static std.fm._Node** GetTreeHeadPointerAlt(es* self)
	{
		return (std.fm._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	internal unsafe static std.fn._Node** GetNodeHeadPointerExAlt(std.fn._Node* _Pnode)
	{
		return (std.fn._Node**)_Pnode;
	}

	internal unsafe static std.fn._Node** GetNodeRightPointerExAlt(std.fn._Node* _Pnode)
	{
		return (std.fn._Node**)((byte*)_Pnode + 8);
	}

	internal unsafe static std.fn._Node** GetTreeHeadPointerExAlt(et* self)
	{
		return (std.fn._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	/// <summary>
	/// Same tear-down as DestroyNodeTree, for nodes whose stop flag is at byte 57 and whose value
	/// DestroyPackageNode releases.
	/// </summary>
	internal unsafe static void DestroyNodeTreeEx(fg* self, fo._Node* _Rootnode)
	{
		fo._Node* ptr = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 57) == 0)
		{
			fg* ptr2 = (fg*)((byte*)self + 1);
			do
			{
				DestroyNodeTreeEx(self, (fo._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (fo._Node*)(*(int*)ptr);
				DestroyPackageNode((fs*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 57) == 0);
		}
	}

	internal unsafe static fo._Node** GetTreeHeadPointerEx2(fg* self)
	{
		return (fo._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	/// <summary>
	/// Returns the address of byte 44 of the node; the tree tear-down loops test byte 45 instead.
	/// </summary>
	internal unsafe static sbyte* GetNodeIsNilPointerEx(fl._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal unsafe static fl._Node** GetNodeLeftPointerAlt(fl._Node* _Pnode)
	{
		return (fl._Node**)((byte*)_Pnode + 4);
	}

	/// <summary>
	/// The count is unused; one node is freed per call.
	/// </summary>
	internal unsafe static void DeallocateNodeAlt(fp* self, fl._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Destroys only the string at byte 12 of the node; the node memory itself is freed by the
	/// caller.
	/// </summary>
	internal unsafe static void DestroyNodeValueAlt(fp* self, fl._Node* _Ptr)
	{
		fb* ptr = (fb*)((byte*)_Ptr + 12);
		DestroyWideString((CopyableRecordA*)ptr);
	}

	internal unsafe static sbyte* GetNodeIsNilPointerAlt(std.fm._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal unsafe static std.fm._Node** GetNodeLeftPointerAlt2(std.fm._Node* _Pnode)
	{
		return (std.fm._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static void DeallocateNodeAlt2(fq* self, std.fm._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static sbyte* GetNodeIsNilPointerAlt2(std.fn._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 68);
	}

	internal unsafe static std.fn._Node** GetNodeLeftPointerAlt3(std.fn._Node* _Pnode)
	{
		return (std.fn._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static void DeallocateNodeAlt3(fr* self, std.fn._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static std.fo._Node** GetNodeHeadPointerAlt2(std.fo._Node* _Pnode)
	{
		return (std.fo._Node**)_Pnode;
	}

	internal unsafe static std.fo._Node** GetNodeLeftPointerAlt4(std.fo._Node* _Pnode)
	{
		return (std.fo._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static std.fo._Node** GetNodeRightPointerAlt2(std.fo._Node* _Pnode)
	{
		return (std.fo._Node**)((byte*)_Pnode + 8);
	}

	internal unsafe static void DeallocateNodeAlt4(fs* self, std.fo._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same tear-down as DestroyNodeTree, stopping at a node whose byte 45 is non-zero and
	/// destroying the string at byte 12.
	/// </summary>
	internal unsafe static void DestroyPackageTree(es* self, std.fm._Node* _Rootnode)
	{
		std.fm._Node* ptr = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 45) == 0)
		{
			es* ptr2 = (es*)((byte*)self + 1);
			do
			{
				DestroyPackageTree(self, (std.fm._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.fm._Node*)(*(int*)ptr);
				DestroyPackageNodeValue((fq*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 45) == 0);
		}
	}

	internal unsafe static void DestroyPackageNodeValue(fq* self, std.fm._Node* _Ptr)
	{
		ez* ptr = (ez*)((byte*)_Ptr + 12);
		DestroyWideString((CopyableRecordA*)ptr);
	}

	/// <summary>
	/// Same tear-down for nodes whose stop flag is byte 69; GetNodeIsNilPointerAlt2 returns byte 68
	/// of the same node type.
	/// </summary>
	internal unsafe static void DestroyPackageTreeNodes(et* self, std.fn._Node* _Rootnode)
	{
		std.fn._Node* ptr = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 69) == 0)
		{
			et* ptr2 = (et*)((byte*)self + 1);
			do
			{
				DestroyPackageTreeNodes(self, (std.fn._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.fn._Node*)(*(int*)ptr);
				DestroyPackageNodeValueEx((fr*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 69) == 0);
		}
	}

	/// <summary>
	/// Simply forwards to ClearPackageList.
	/// </summary>
	internal unsafe static void ClearReleaseList(fi* self)
	{
		ClearPackageList(self);
	}

	/// <summary>
	/// Destroys each 28-byte wide string from begin up to end, frees the block, and zeroes the
	/// pointers.
	/// </summary>
	internal unsafe static void ClearPackageList(fi* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0)
		{
			CopyableRecordA* last = (CopyableRecordA*)(*(int*)((byte*)self + 8));
			CopyableRecordA* current = (CopyableRecordA*)num;
			if (current != last)
			{
				do
				{
					DestroyWideString(current);
					current = (CopyableRecordA*)((byte*)current + 28);
				}
				while (current != last);
			}
			delete((void*)(*(int*)((byte*)self + 4)));
		}
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
	}

	internal unsafe static void DeallocatePackage(CopyOnlyRecordE* self, CopyableRecordA* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Destroys the strings in [_First, _Last) without freeing their storage.
	/// </summary>
	internal unsafe static void DestroyPackageRange(fi* self, CopyableRecordA* _First, CopyableRecordA* _Last)
	{
		if (_First != _Last)
		{
			do
			{
				DestroyWideString(_First);
				_First = (CopyableRecordA*)((byte*)_First + 28);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// The buffer at byte 100 holds 76-byte release elements. Each is released through
	/// DestroyResponseReleaseRange before the block is freed and the pointers zeroed.
	/// </summary>
	internal unsafe static void ReleaseResponseProductInfo(ResponseProductInfo* self)
	{
		fu* ptr = (fu*)((byte*)self + 100);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0)
		{
			_Nonscalar_ptr_iterator_tag _Unchecked_type = default(_Nonscalar_ptr_iterator_tag);
			DestroyResponseReleaseRange((ResponseReleaseInfo*)num, (ResponseReleaseInfo*)(*(int*)((byte*)ptr + 8)), (fv*)ptr, _Unchecked_type);
			delete((void*)(*(int*)((byte*)ptr + 4)));
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// Each 76-byte release element has a buffer at byte 60 of 2944-byte package elements. Each
	/// package is released, the block is freed, and the pointers are zeroed, so the nesting is
	/// fully unwound from the inside out.
	/// </summary>
	internal unsafe static void DestroyResponseReleaseRange(ResponseReleaseInfo* _First, ResponseReleaseInfo* _Last, fv* _Al, _Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				fw* ptr = (fw*)((byte*)_First + 60);
				uint num = (uint)(*(int*)((byte*)ptr + 4));
				if (num != 0)
				{
					ResponsePackageInfo* last = (ResponsePackageInfo*)(*(int*)((byte*)ptr + 8));
					ResponsePackageInfo* current = (ResponsePackageInfo*)num;
					if (current != last)
					{
						do
						{
							DestroyResponsePackage((fx*)ptr, current);
							current = (ResponsePackageInfo*)((byte*)current + 2944);
						}
						while (current != last);
					}
					delete((void*)(*(int*)((byte*)ptr + 4)));
				}
				*(int*)((byte*)ptr + 4) = 0;
				*(int*)((byte*)ptr + 8) = 0;
				*(int*)((byte*)ptr + 12) = 0;
				_First = (ResponseReleaseInfo*)((byte*)_First + 76);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Frees only the buffer at byte 2928 of the package and zeroes its pointers; no other part of
	/// the package is released.
	/// </summary>
	internal unsafe static void DestroyResponsePackage(fx* self, ResponsePackageInfo* _Ptr)
	{
		fy* ptr = (fy*)((byte*)_Ptr + 2928);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// Same container check and element comparison as the other inequality tests.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsConstIteratorNotEqualRange(ge.const_iterator* self, ge.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)self);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)self + 4) != *(int*)((byte*)_Right + 4);
	}

	internal unsafe static std.gi._Node** GetNodeHeadPointer(std.gi._Node* _Pnode)
	{
		return (std.gi._Node**)_Pnode;
	}

	internal unsafe static std.gj._Node** GetNodeHeadPointerEx(std.gj._Node* _Pnode)
	{
		return (std.gj._Node**)_Pnode;
	}

	internal unsafe static std.gi._Node** GetNodeLeftPointer(std.gi._Node* _Pnode)
	{
		return (std.gi._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static std.gi._Node** GetNodeRightPointer(std.gi._Node* _Pnode)
	{
		return (std.gi._Node**)((byte*)_Pnode + 8);
	}

	internal unsafe static std.gj._Node** GetNodeLeftPointerEx(std.gj._Node* _Pnode)
	{
		return (std.gj._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static std.gj._Node** GetNodeRightPointerEx(std.gj._Node* _Pnode)
	{
		return (std.gj._Node**)((byte*)_Pnode + 8);
	}

	/// <summary>
	/// CPatchInfo getters read fixed offsets of the object. The integer getters return copies of
	/// the value; the buffer getters return pointers into the object, valid only while it lives.
	/// </summary>
	internal unsafe static int GetPatchBuildNumber(CPatchInfo* self)
	{
		return *(int*)((byte*)self + 7676);
	}

	internal unsafe static int GetPatchMajorVersion(CPatchInfo* self)
	{
		return *(int*)((byte*)self + 7680);
	}

	internal unsafe static int GetPatchMinorVersion(CPatchInfo* self)
	{
		return *(int*)((byte*)self + 7684);
	}

	/// <summary>
	/// Writing through any of these buffer pointers changes the CPatchInfo directly.
	/// </summary>
	internal unsafe static char* GetPatchPathBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 3068);
	}

	internal unsafe static char* GetPatchNameBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 1868);
	}

	internal unsafe static char* GetPatchDescriptionBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 2868);
	}

	internal unsafe static char* GetPatchUrlBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 1348);
	}

	internal unsafe static char* GetPatchIdBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 1048);
	}

	internal unsafe static char* GetPatchVersionBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 1148);
	}

	internal unsafe static char* GetPatchCommentBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 1248);
	}

	internal unsafe static char* GetPatchHashBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 7688);
	}

	internal unsafe static char* GetPatchLogBuffer(CPatchInfo* self)
	{
		return (char*)((byte*)self + 3568);
	}

	/// <summary>
	/// Same allocation pattern as AllocateReleaseInfos for 28-byte strings. The bound 153391689
	/// keeps capacity × 28 (4,294,967,292) within 32 bits; above it atq() runs, and capacity 0
	/// returns false with the buffer empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool InitPackageBuffer(fi* self, uint _Capacity)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		if (153391689 < _Capacity)
		{
			atq();
		}
		CopyableRecordA* ptr = atj((CopyOnlyRecordE*)self, _Capacity);
		*(int*)((byte*)self + 4) = (int)ptr;
		*(int*)((byte*)self + 8) = (int)ptr;
		*(int*)((byte*)self + 12) = (int)_Capacity * 28 + (int)ptr;
		return true;
	}

	internal unsafe static sbyte* GetNodeIsNilSByte(std.fo._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 56);
	}

	/// <summary>
	/// Overload producing the fk iterator type; the check and layout are the same as the fj
	/// version.
	/// </summary>
	internal unsafe static fk* GetPackageListBegin(fi* self, fk* result)
	{
		CopyableRecordA* ptr = (CopyableRecordA*)(*(int*)((byte*)self + 4));
		*(int*)result = 0;
		if ((nuint)ptr > (uint)(*(int*)((byte*)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	/// <summary>
	/// End iterator in the fk form, with the same begin ≤ end check.
	/// </summary>
	internal unsafe static fk* GetPackageListEnd(fi* self, fk* result)
	{
		CopyableRecordA* ptr = (CopyableRecordA*)(*(int*)((byte*)self + 8));
		*(int*)result = 0;
		if ((uint)(*(int*)((byte*)self + 4)) > (nuint)ptr)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((byte*)result + 4) = (int)ptr;
		return result;
	}

	/// <summary>
	/// Assigns 28-byte strings from the last one down so that the range ends at _Dest, which keeps
	/// overlapping moves correct. It returns the new start; for 4 strings that is _Dest − 112.
	/// </summary>
	internal unsafe static CopyableRecordA* MoveRangeBackward(CopyableRecordA* _First, CopyableRecordA* _Last, CopyableRecordA* _Dest)
	{
		CopyableRecordA* result = (CopyableRecordA*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 28 * 28);
		CopyableRecordA* current = _Last;
		if (_First != _Last)
		{
			int offset = (int)((byte*)_Dest - (byte*)_Last);
			do
			{
				current = (CopyableRecordA*)((byte*)current - 28);
				AssignWideStringFrom((CopyableRecordA*)((byte*)current + offset), current);
			}
			while (current != _First);
		}
		return result;
	}

	/// <summary>
	/// Copy-constructs a string in place at _Ptr. A null _Ptr does nothing yet still counts as
	/// success. If construction throws, the finally calls the empty two-argument delete, so no
	/// memory is freed and the exception propagates.
	/// </summary>
	internal unsafe static void ConstructAt(CopyOnlyRecordE* self, CopyableRecordA* _Ptr, CopyableRecordA* _Val)
	{
		CopyableRecordA* target = _Ptr;
		void* storage = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ConstructWideString(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, storage);
			}
		}
	}

	/// <summary>
	/// These CWindowsCommunicationInterface queries ignore self and always return 1.
	/// </summary>
	internal unsafe static int CanCommunicate(CWindowsCommunicationInterface* self)
	{
		return 1;
	}

	internal unsafe static int IsCommunicationOpen(CWindowsCommunicationInterface* self)
	{
		return 1;
	}

	internal unsafe static int IsCommunicationReady(CWindowsCommunicationInterface* self)
	{
		return 1;
	}

	internal unsafe static int IsCommunicationIdle(CWindowsCommunicationInterface* self)
	{
		return 1;
	}

	internal unsafe static int IsCommunicationValid(CWindowsCommunicationInterface* self)
	{
		return 1;
	}

	/// <summary>
	/// Destroys the wide string that the object itself is.
	/// </summary>
	internal unsafe static void ReleaseStringHandle(gg* self)
	{
		DestroyWideString((CopyableRecordA*)self);
	}

	internal unsafe static sbyte* GetNodeIsNilSByteEx(std.gj._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	/// <summary>
	/// The int at byte 4 of the container is a node address; the result is the address of that
	/// node's field at offset 4.
	/// </summary>
	internal unsafe static std.gj._Node** GetTreeHeadPointerEx(gf* self)
	{
		return (std.gj._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	internal unsafe static void DeallocateNodeEx(gv* self, std.gj._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Destroys the string at byte 12 of the node but leaves the node allocated.
	/// </summary>
	internal unsafe static void DestroyNodeValueEx(gv* self, std.gj._Node* _Ptr)
	{
		gg* ptr = (gg*)((byte*)_Ptr + 12);
		DestroyWideString((CopyableRecordA*)ptr);
	}

	/// <summary>
	/// Recursive tear-down like DestroyNodeTree, stopping at a node whose byte 45 is non-zero.
	/// </summary>
	internal unsafe static void DestroyTreeNodes(gf* self, std.gj._Node* _Rootnode)
	{
		std.gj._Node* ptr = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 45) == 0)
		{
			gf* ptr2 = (gf*)((byte*)self + 1);
			do
			{
				DestroyTreeNodes(self, (std.gj._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.gj._Node*)(*(int*)ptr);
				DestroyNodeValueEx((gv*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 45) == 0);
		}
	}

	internal unsafe static sbyte* GetNodeIsNilPointer(std.gi._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal unsafe static std.gi._Node** GetTreeHeadPointer(ge* self)
	{
		return (std.gi._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	internal unsafe static void DeallocateNode(gw* self, std.gi._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void DestroyNodeValue(gw* self, std.gi._Node* _Ptr)
	{
		gh* ptr = (gh*)((byte*)_Ptr + 12);
		DestroyWideString((CopyableRecordA*)ptr);
	}

	/// <summary>
	/// Same tear-down for ge trees, destroying each node's string at byte 12 before freeing the
	/// node.
	/// </summary>
	internal unsafe static void DestroyTree(ge* self, std.gi._Node* _Rootnode)
	{
		std.gi._Node* ptr = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 45) == 0)
		{
			ge* ptr2 = (ge*)((byte*)self + 1);
			do
			{
				DestroyTree(self, (std.gi._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.gi._Node*)(*(int*)ptr);
				DestroyNodeValue((gw*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((byte*)ptr + 45) == 0);
		}
	}

	/// <summary>
	/// Returns the int stored at byte 940 of the CPatchInfo.
	/// </summary>
	internal unsafe static int GetPatchFlags(CPatchInfo* self)
	{
		return *(int*)((byte*)self + 940);
	}
}
