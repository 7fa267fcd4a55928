/*
 * Static helpers for a mixed managed and native module. They cover startup and shutdown
 * bookkeeping for the native runtime and the appdomain, error-stage messages kept in a GCHandle,
 * atexit tables, and thin wrappers that reach MFC dialog, control and container objects by fixed
 * byte offsets. The counter lh is shared: InitializeNativeModule increments it, and OnDomainUnload
 * or ReleaseUnloadReference decrement it, with the call that reaches zero running bao. A handle
 * slot must be filled by AllocateGCHandle before SetHandleTarget or GetHandleTarget reads it. The
 * flags le, lg and lk, cleared by RunExitCleanup, feed IsNativeStartupPending.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualC;
using b;
using std;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanSkipNativeCleanup()
    {
        // True in three cases: the dllmain reason still holds its unset value uint.MaxValue, the
        // vcclrit reason has been set to anything else, or the dllmain reason is neither 0 nor 1.
        // Only a dllmain reason of 0 or 1 with an unset vcclrit reason gives false.
        return __native_dllmain_reason == uint.MaxValue ||
            __native_vcclrit_reason != uint.MaxValue ||
            (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
    }

    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        // Keeps a boxed constant alive, which has no effect on module state; the cookie is ignored
        // and the result is always 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNativeStartupPending()
    {
        // Pending when azu holds and le is not yet set, or when azv holds, lg is not set and
        // native startup is still uninitialized. RunExitCleanup clears le and lg, so after it runs
        // this can report pending again.
        return (azu() && !le) ||
            (azv() && !lg && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    internal static void ClearPendingExitState()
    {
        // With kw at zero, OnDomainUnload returns at once without touching lh.
        kw = 0;
    }

    internal static void ClearExitGuard()
    {
        // Re-arms the once-only Interlocked.Exchange guard in OnDomainUnload.
        km = 0;
    }

    internal static void ClearInitFlag()
    {
        kr = false;
    }

    internal static void ResetProgressStateA()
    {
        kz = Progress.State.None;
    }

    internal static void ResetProgressStateB()
    {
        ku = Progress.State.None;
    }

    internal static void ResetProgressStateC()
    {
        lc = Progress.State.None;
    }

    internal static void ResetProgressStateD()
    {
        kp = Progress.State.None;
    }

    internal static unsafe void ReportDefaultDomainLoadFailure(LanguageSupport* i)
    {
        // The message replaces whatever the handle held, so a later GetHandleTarget names this
        // stage if azx fails. The handle must already exist through AllocateGCHandle.
        SetHandleTarget((e*)i, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        azx();
    }

    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(LanguageSupport* i)
    {
        // The stage message is set before registration so a failure inside cok is reported with
        // it; OnDomainUnload is the handler passed on.
        SetHandleTarget((e*)i, "The C++ module failed to load during registration for the unload events.\n");
        cok(new EventHandler(OnDomainUnload));
    }

    internal static unsafe void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    internal static unsafe int RunExitCleanup(void* cookie)
    {
        // Order matters: the exit callback runs first, then le is cleared, then the CRT cleanup
        // runs only if lk was set. Afterwards startup is marked uninitialized so
        // IsNativeStartupPending sees a fresh state.
        _exit_callback();
        le = false;
        if (lk != false)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            lk = false;
        }
        lg = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static unsafe void OnDomainUnload(object source, EventArgs arguments)
    {
        // Runs at most once per arming: it needs kw nonzero, and only the first caller swaps km
        // from 0 to 1. Later calls return until ClearExitGuard resets km.
        if (kw == 0 || Interlocked.Exchange(ref km, 1) != 0) return;
        // The decrement result is read before the app exit callback, so only the call that takes
        // lh to zero runs bao afterwards. Example: lh 2 becomes 1, no bao; lh 1 becomes 0, bao
        // runs.
        bool flag = Interlocked.Decrement(ref lh) == 0;
        _app_exit_callback();
        if (flag)
            bao();
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void ReleaseUnloadReference(LanguageSupport* i, Exception innerException)
    {
        try
        {
            // Undoes the increment made in InitializeNativeModule, with the same rule as
            // OnDomainUnload: bao only when the count reaches zero.
            bool flag = Interlocked.Decrement(ref lh) == 0;
            RunAppExitCallback();
            if (flag)
                bao();
        }
        catch (Exception ex)
        {
            // A failure during cleanup is passed to coj together with the original failure; a
            // non-CLS exception in the second handler supplies null instead.
            coj(innerException, ex);
        }
        catch
        {
            coj(innerException, null);
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void InitializeNativeModule(LanguageSupport* i)
    {
        bool flag = false;
        // The constrained regions prepare the handlers ahead of time so the error path itself does
        // not need fresh preparation when it runs.
        RuntimeHelpers.PrepareConstrainedRegions(); try
        {
            SetHandleTarget((e*)i, "The C++ module failed to load.\n");
            // The increment sits in a finally block of an empty try, so it and the flag set cannot
            // be split by an asynchronous abort. The catch blocks then know exactly whether lh
            // must be decremented.
            RuntimeHelpers.PrepareConstrainedRegions(); try { }
            finally
            {
                Interlocked.Increment(ref lh);
                flag = true;
            }
            // If bal throws, the handlers below first release the lh reference when it was taken,
            // then pass the message held in the handle, naming the last stage reached, to coh with
            // the exception.
            bal(i);
        }
        catch (Exception ex)
        {
            if (flag)
                ReleaseUnloadReference(i, ex);
            coh(GetHandleTarget((e*)i), ex);
        }
        catch
        {
            if (flag)
                ReleaseUnloadReference(i, null);
            coh(GetHandleTarget((e*)i), (Exception)null);
        }
    }

    internal static unsafe LanguageSupport* AllocateNativeHandle(LanguageSupport* i)
    {
        // Returns the same pointer so allocation can be chained straight into SetHandleTarget
        // calls.
        AllocateGCHandle((e*)i);
        return i;
    }

    internal static unsafe void ReleaseNativeHandle(LanguageSupport* i)
    {
        FreeGCHandle((e*)i);
    }

    [DebuggerStepThrough]
    internal static unsafe e* AllocateGCHandle(e* i)
    {
        // The new handle has a null target; its value is truncated to 32 bits and kept in the
        // first word of the slot.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)i = (int)intPtr.ToPointer();
        return i;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeGCHandle(e* i)
    {
        // Rebuilds the GCHandle from the stored 32-bit value, frees it, and zeroes the slot so a
        // zero slot means no handle.
        IntPtr intPtr = new IntPtr(*(int*)i);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)i = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe e* SetHandleTarget(e* i, string t)
    {
        // Reads the handle from the slot's first word; the slot must hold a live handle from
        // AllocateGCHandle, otherwise the conversion or the Target write fails.
        IntPtr intPtr = new IntPtr(*(int*)i);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return i;
    }

    internal static unsafe string GetHandleTarget(e* i)
    {
        IntPtr intPtr = new IntPtr(*(int*)i);
        GCHandle gCHandle = (GCHandle)intPtr;
        // The cast assumes the target is a string or null, which is all SetHandleTarget stores.
        return (string)gCHandle.Target;
    }

    internal static unsafe void RegisterAppDomainAtExit()
    {
        _atexit_m_appdomain(&bbc);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureAtexitReady()
    {
        // Calls baz only when bba is false, then asks bba again, so the result reflects the state
        // after any setup baz did.
        if (!bba())
            baz();
        return bba();
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (EnsureAtexitReady() == flag)
        {
            // 128 bytes give 32 slots of 4-byte function pointers in a 32-bit process, matching
            // the capacity of 32 stored in lq. Begin and end both start at the first slot, so the
            // list starts empty.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            ls = (delegate*<void>*)intPtr.ToPointer();
            lr = ls;
            lq = 32u;
            result = 1;
        }

        // Returns 1 only when the table was allocated; when the atexit check fails, nothing is
        // allocated and 0 is returned.
        return result;
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool flag = true;
        if (EnsureAtexitReady() == flag)
        {
            // Same 32-slot layout as _initatexit_m, but for the app-domain list.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)intPtr.ToPointer();
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        // Returns 1 whether or not the table was allocated.
        return 1;
    }

    [DebuggerStepThrough]
    internal static unsafe ValueType GetHandleValue(j* i)
    {
        // A zero slot means no handle and yields null; otherwise the stored value is rebuilt into
        // a GCHandle and boxed.
        uint num = (uint)(*(int*)i);
        if (num != 0)
        {
            IntPtr intPtr = new IntPtr(num);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        RuntimeMethodHandle methodHandle;
        ModuleHandle moduleHandle;
        moduleHandle = GetThisModuleHandle();
        // The pointer value is taken as a metadata token in this module, resolved to a method
        // handle, and converted to that method's native entry address.
        methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    internal static unsafe void SerializeObject(CObject* i, CArchive* ar)
    {
    }

    internal static unsafe void DeleteMemory(void* p)
    {
        delete(p);
    }

    internal static unsafe void* AllocateMemory(uint nSize)
    {
        return @new(nSize);
    }

    internal static unsafe void InitializeObject(CObject* i)
    {
    }

    internal static unsafe void DumpObject(CObject* i, CDumpContext* dc)
    {
    }

    internal static unsafe CWinApp* AfxGetApp()
    {
        // The application object pointer is read from offset 4 of the module state;
        // RestoreMainFrame reads the same field.
        return *(CWinApp**)((nint)AfxGetModuleState() + 4);
    }

    internal static unsafe int ShowMessage(CWnd* i, char* lpszText, char* lpszCaption, uint nType)
    {
        return cpi(i, lpszText, lpszCaption, nType);
    }

    internal static unsafe void DoDataExchange(CWnd* i, CDataExchange* pDX)
    {
    }

    internal static unsafe void DisableWindowControl(CWnd* i)
    {
        // Offset 32 of a CWnd holds its window handle; every wrapper below that talks to a control
        // reads it from there.
        EnableWindow(*(HWND__**)((nint)i + 32), 0);
    }

    internal static unsafe void EnableWindowControl(CWnd* i)
    {
        EnableWindow(*(HWND__**)((nint)i + 32), 1);
    }

    internal static unsafe int CreateDialogFromId(CDialog* i, uint nIDTemplate, CWnd* pParentWnd)
    {
        // The template ID is narrowed to 16 bits, so an ID such as 70000 would arrive as 4464.
        return bbv(i, (ushort)nIDTemplate, pParentWnd);
    }

    internal static unsafe int GetButtonCheck(CButton* i)
    {
        // Sends message 240 with zero arguments to the button's window and returns its reply
        // unchanged.
        return SendMessageW(*(HWND__**)((nint)i + 32), 240u, 0u, 0);
    }

    internal static unsafe int GetTabItemCount(CTabCtrl* i)
    {
        // Sends message 4875 with zero arguments; ShowSelectedPage uses the same message to pick a
        // page.
        return SendMessageW(*(HWND__**)((nint)i + 32), 4875u, 0u, 0);
    }

    internal static unsafe sbyte* GetErrorMessage(std.logic_error* i)
    {
        // Passes the address of the member at offset 12 of the exception object to cos.
        return cos((an*)((nint)i + 12));
    }

    internal static unsafe void BindConfigurationControls(CAPMConfigurationDlg* i, CDataExchange* pDX)
    {
        // The control at 1168 is the one whose handle, at 1168 plus 32 = 1200, ShowSelectedPage
        // queries. The controls at 1268 and 1352 are the pair switched together throughout the
        // dialog code.
        DDX_Control(pDX, 1049, (CWnd*)((nint)i + 1168));
        DDX_Control(pDX, 1073, (CWnd*)((nint)i + 1268));
        DDX_Control(pDX, 1069, (CWnd*)((nint)i + 1352));
        DDX_Control(pDX, 1, (CWnd*)((nint)i + 1436));
    }

    internal static unsafe AFX_MSGMAP* GetConfigurationMessageMap(CAPMConfigurationDlg* i)
    {
        return bco();
    }

    internal static unsafe int InitConfigurationDialog(CAPMConfigurationDlg* i)
    {
        crk((CDialog*)i);
        bct(i);
        bcu(i);
        // Passes 0 for both paired controls, the same state ValidateCurrentPage and
        // ShowSelectedPage leave after they reset the flag at 1260.
        cpf((CWnd*)((nint)i + 1352), 0);
        cpf((CWnd*)((nint)i + 1268), 0);
        return 1;
    }

    internal static unsafe void ApplyConfigurationChanges(CAPMConfigurationDlg* i)
    {
        // bcz and crm run only when the current page's check returns nonzero; a zero result leaves
        // the dialog open and unchanged.
        if (ValidateCurrentPage(i) != 0)
        {
            bcz(i);
            crm((CDialog*)i);
        }
    }

    internal static unsafe void ShowSelectedPage(CAPMConfigurationDlg* i)
    {
        // The reply picks the page: 0, 1 and 2 map to the page pointers at offsets 1156, 1160 and
        // 1164. Any other reply skips all three cases.
        switch (SendMessageW(*(HWND__**)((nint)i + 1200), 4875u, 0u, 0))
        {
            case 1:
                bfw(*(CEMailSettingsPropertyPage**)((nint)i + 1160));
                cpf(*(CWnd**)((nint)i + 1160), 1);
                cpg(*(CWnd**)((nint)i + 1160));
                break;
            case 2:
                cjd(*(CPropertyPage**)((nint)i + 1164));
                cpf(*(CWnd**)((nint)i + 1164), 1);
                cpg(*(CWnd**)((nint)i + 1164));
                break;
            // Each case first calls the page-specific routine, then passes 1 to cpf and calls cpg
            // on that page.
            case 0:
                bja(*(CGeneralSettingsPage**)((nint)i + 1156));
                cpf(*(CWnd**)((nint)i + 1156), 1);
                cpg(*(CWnd**)((nint)i + 1156));
                break;
        }

        *(int*)((nint)i + 1260) = 0;
        cpf((CWnd*)((nint)i + 1352), 0);
        cpf((CWnd*)((nint)i + 1268), 0);
    }

    internal static unsafe void RefreshConfigurationPage(CAPMConfigurationDlg* i)
    {
        // The validation result is ignored here, so bcz runs even when the page check returns 0,
        // unlike ApplyConfigurationChanges.
        ValidateCurrentPage(i);
        bcz(i);
    }

    internal static unsafe CPropertyPage* GetPropertyPage(CAPMConfigurationDlg* i, uint in_iPageNum)
    {
        // The same three pointer fields used by ShowSelectedPage; an index of 3 or more returns
        // null.
        switch (in_iPageNum)
        {
            case 0u:
                return *(CPropertyPage**)((nint)i + 1156);
            case 1u:
                return *(CPropertyPage**)((nint)i + 1160);
            case 2u:
                return *(CPropertyPage**)((nint)i + 1164);
            default:
                return null;
        }
    }

    internal static unsafe int OnConfigurationChanged(CAPMConfigurationDlg* i, uint wparam, int lParam)
    {
        *(int*)((nint)i + 1260) = 1;
        cpf((CWnd*)((nint)i + 1268), 1);
        cpf((CWnd*)((nint)i + 1352), 1);
        return 0;
    }

    internal static unsafe int ValidateCurrentPage(CAPMConfigurationDlg* i)
    {
        int num = 0;
        // The current page index is read from offset 1252; an index outside 0 to 2 leaves num at
        // 0, so nothing is reset and callers treat it as a failed check.
        switch ((uint)(*(int*)((nint)i + 1252)))
        {
            case 0u:
                num = bjd(*(CGeneralSettingsPage**)((nint)i + 1156));
                break;
            case 1u:
                num = bga(*(CEMailSettingsPropertyPage**)((nint)i + 1160));
                break;
            case 2u:
                num = cjg(*(CPropertyPage**)((nint)i + 1164));
                break;
        }

        // Only a nonzero result clears the flag and passes 0 to the paired controls; a failed
        // check leaves them as they were.
        if (num != 0)
        {
            *(int*)((nint)i + 1260) = 0;
            cpf((CWnd*)((nint)i + 1352), 0);
            cpf((CWnd*)((nint)i + 1268), 0);
        }

        return num;
    }

    internal static unsafe int GetPatchStatus(CPatchInfo* i)
    {
        // CPatchInfo keeps three consecutive ints at offsets 7672, 7676 and 7680, read by
        // GetPatchStatus, GetPatchSize and GetPatchTimestamp.
        return *(int*)((nint)i + 7672);
    }

    internal static unsafe int GetPatchSize(CPatchInfo* i)
    {
        return *(int*)((nint)i + 7676);
    }

    internal static unsafe CRuntimeClass* GetPatchRuntimeClass()
    {
        return cto();
    }

    internal static unsafe void BindDependencyControls(CDependencyDlg* i, CDataExchange* pDX)
    {
        // Five member controls live at 84-byte steps from offset 136, matching the 32-byte handle
        // offset read elsewhere.
        DDX_Control(pDX, 1128, (CWnd*)((nint)i + 136));
        DDX_Control(pDX, 1, (CWnd*)((nint)i + 220));
        DDX_Control(pDX, 2, (CWnd*)((nint)i + 304));
        DDX_Control(pDX, 1130, (CWnd*)((nint)i + 388));
        DDX_Control(pDX, 1131, (CWnd*)((nint)i + 472));
    }

    internal static unsafe AFX_MSGMAP* GetDependencyMessageMap(CDependencyDlg* i)
    {
        return bed();
    }

    internal unsafe static int InitializeDependencyDialog(CDependencyDlg* i, int in_CommandID, CProductList* in_pSelectedPatchesProductList, CWnd* in_pPatchManagerUIView)
    {
        *(int*)((nint)i + 128) = 0;
        *(int*)((nint)i + 132) = 0;
        *(int*)((nint)i + 116) = (int)in_pPatchManagerUIView;
        // A 16-byte block receives a copy of the selected list through cgx. If cgx throws, flag
        // stays false and the finally block returns the raw block to the allocator.
        CProductList* ptr = (CProductList*)@new(16u);
        bool flag = false;
        CProductList* result;
        try
        {
            if (ptr != null)
            {
                result = cgx(ptr, in_pSelectedPatchesProductList);
                flag = true;
            }
            else
            {
                // A null allocation is not an error here: the stored list pointer simply becomes
                // null.
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr);
            }
        }

        *(int*)((nint)i + 120) = (int)result;
        *(int*)((nint)i + 124) = in_CommandID;
        return 1;
    }

    internal static unsafe void UpdateDependencyListStyle(CDependencyDlg* i)
    {
        CWnd* ptr;
        CWnd* obj = (CWnd*)((nint)i + 136);
        // Reads the list control's current value with message 4151, sets bit 0x20 and writes it
        // back with 4150, so other bits are kept. Example: a reply of 0x01 is written back as
        // 0x21.
        int num = SendMessageW((obj != null) ? *(HWND__**)((nint)obj + 32) : null, 4151u, 0u, 0) | 0x20;
        ptr = obj;
        SendMessageW((ptr != null) ? *(HWND__**)((nint)ptr + 32) : null, 4150u, 0u, num);
    }

    internal static unsafe void HandleDependencyNotify(CDependencyDlg* i, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = ((*(int*)((nint)pNMHDR + 28) != 2) ? 1 : 0);
    }

    internal static unsafe HeaderHolderDh.iterator* MakeDhIterator(HeaderHolderDh* i, HeaderHolderDh.iterator* p)
    {
        *(int*)((nint)p + 4) = *(int*)((nint)i + 4);
        *(int*)p = (int)i;
        return p;
    }

    internal static unsafe HeaderHolderDi.iterator* MakeDiIterator(HeaderHolderDi* i, HeaderHolderDi.iterator* p)
    {
        *(int*)((nint)p + 4) = *(int*)((nint)i + 4);
        *(int*)p = (int)i;
        return p;
    }

    internal static unsafe HeaderHolderDi.iterator* ResetDiIterator(HeaderHolderDi.iterator* i)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        return i;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDiConstIteratorNotEqual(HeaderHolderDi.const_iterator* i, HeaderHolderDi.const_iterator* _Right)
    {
        // Comparing an iterator with no container, or iterators from different containers, is
        // reported through the CRT invalid-parameter handler before the node words are compared.
        if (0u == *(uint*)i || (int)(*(uint*)i) != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)i + 4) != *(int*)((nint)_Right + 4);
    }

    internal static unsafe HeaderHolderDh.iterator* ResetDhIterator(HeaderHolderDh.iterator* i)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        return i;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDhConstIteratorNotEqual(HeaderHolderDh.const_iterator* i, HeaderHolderDh.const_iterator* _Right)
    {
        if (0u == *(uint*)i || (int)(*(uint*)i) != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)i + 4) != *(int*)((nint)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDiConstIteratorEqual(HeaderHolderDi.const_iterator* i, HeaderHolderDi.const_iterator* _Right)
    {
        if (0u == *(uint*)i || (int)(*(uint*)i) != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)i + 4) == *(int*)((nint)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDhConstIteratorEqual(HeaderHolderDh.const_iterator* i, HeaderHolderDh.const_iterator* _Right)
    {
        if (0u == *(uint*)i || (int)(*(uint*)i) != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)i + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe ReleaseTree._Node** GetDmNodeLink(ReleaseTree._Node* _Pnode)
    {
        // Node layout shared by these helpers: the link at offset 0, the left pointer at 4 and the
        // right pointer at 8.
        return (ReleaseTree._Node**)_Pnode;
    }

    internal static unsafe HeaderHolderDn._Node** GetDnNodeLink(HeaderHolderDn._Node* _Pnode)
    {
        return (HeaderHolderDn._Node**)_Pnode;
    }

    internal static unsafe ReleaseTree._Node** GetDmNodeLeft(ReleaseTree._Node* _Pnode)
    {
        return (ReleaseTree._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe ReleaseTree._Node** GetDmNodeRight(ReleaseTree._Node* _Pnode)
    {
        return (ReleaseTree._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe HeaderHolderDn._Node** GetDnNodeLeft(HeaderHolderDn._Node* _Pnode)
    {
        return (HeaderHolderDn._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe HeaderHolderDn._Node** GetDnNodeRight(HeaderHolderDn._Node* _Pnode)
    {
        return (HeaderHolderDn._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe void SetButtonCheck(CButton* i, int nCheck)
    {
        // The check state is passed unchanged as wParam of message 241.
        SendMessageW(*(HWND__**)((nint)i + 32), 241u, (uint)nCheck, 0);
    }

    internal static unsafe CRuntimeClass* GetButtonRuntimeClass()
    {
        return cuf();
    }

    internal static unsafe void BindEmailSettingsControls(CEMailSettingsPropertyPage* i, CDataExchange* pDX)
    {
        // Nine controls are bound first; the DDX_Text lines after them then move text between five
        // of those IDs and the string members from offset 1424 on.
        DDX_Control(pDX, 1054, (CWnd*)((nint)i + 744));
        DDX_Control(pDX, 1064, (CWnd*)((nint)i + 828));
        DDX_Control(pDX, 1065, (CWnd*)((nint)i + 912));
        DDX_Control(pDX, 1056, (CWnd*)((nint)i + 1080));
        DDX_Control(pDX, 1063, (CWnd*)((nint)i + 660));
        DDX_Control(pDX, 1051, (CWnd*)((nint)i + 1164));
        DDX_Control(pDX, 1052, (CWnd*)((nint)i + 1248));
        DDX_Control(pDX, 1053, (CWnd*)((nint)i + 1340));
        DDX_Control(pDX, 1137, (CWnd*)((nint)i + 996));
        DDX_Text(pDX, 1053, (StringValue*)((nint)i + 1424));
        DDX_Text(pDX, 1054, (StringValue*)((nint)i + 1428));
        DDX_Text(pDX, 1064, (StringValue*)((nint)i + 1432));
        DDX_Text(pDX, 1065, (StringValue*)((nint)i + 1440));
        DDX_Text(pDX, 1137, (StringValue*)((nint)i + 1436));
    }

    internal static unsafe AFX_MSGMAP* GetEmailSettingsMessageMap(CEMailSettingsPropertyPage* i)
    {
        return bfu();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TestBitSet(du* i, uint _Pos)
    {
        // Positions 10 and above are handed to bgq first. Otherwise the bit is found in word _Pos
        // / 32: position 3 reads word 0 with mask 8.
        if (10u <= _Pos)
        {
            bgq(i);
        }

        return (1 << (int)_Pos & *(int*)((int)((_Pos >> 5) * 4u) + (nint)i)) != 0;
    }

    internal static unsafe CRuntimeClass* GetLicenseRuntimeClass()
    {
        return cto();
    }

    internal static unsafe void BindLicenseControls(CEndUserLicenseAgreement* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1151, (CWnd*)((nint)i + 116));
        DDX_Control(pDX, 1080, (CWnd*)((nint)i + 200));
    }

    internal static unsafe int InitLicenseDialog(CEndUserLicenseAgreement* i)
    {
        // After crk and bha, cue is called on the dialog with 0; the result is always 1.
        crk((CDialog*)i);
        bha(i);
        cue((CWnd*)i, 0);
        return 1;
    }

    internal static unsafe int GetPatchTimestamp(CPatchInfo* i)
    {
        return *(int*)((nint)i + 7680);
    }

    internal static unsafe CRuntimeClass* GetErrorsRuntimeClass()
    {
        return cuf();
    }

    internal static unsafe void BindErrorsControls(CErrorsPropPage* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1084, (CWnd*)((nint)i + 220));
        DDX_Control(pDX, 1085, (CWnd*)((nint)i + 136));
        // Control 1085 is bound both as a control and as a combo-box string stored at offset 328.
        DDX_CBString(pDX, 1085, (StringValue*)((nint)i + 328));
    }

    internal static unsafe AFX_MSGMAP* GetErrorsMessageMap(CErrorsPropPage* i)
    {
        return bhn();
    }

    internal static unsafe void UpdateErrorsListStyle(CErrorsPropPage* i)
    {
        CWnd* ptr;
        CWnd* obj = (CWnd*)((nint)i + 220);
        // Same style update as UpdateDependencyListStyle, applied to the control at offset 220.
        int num = SendMessageW((obj != null) ? *(HWND__**)((nint)obj + 32) : null, 4151u, 0u, 0) | 0x20;
        ptr = obj;
        SendMessageW((ptr != null) ? *(HWND__**)((nint)ptr + 32) : null, 4150u, 0u, num);
    }

    internal static unsafe void HandleErrorsNotify(CErrorsPropPage* i, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    internal static unsafe dj* ResetBitArray(dj* i)
    {
        *(int*)i = 0;
        return i;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TestBitArrayBit(dj* i, uint _Pos)
    {
        // Positions 2 and above go to bez; position 1 reads word 0 with mask 2.
        if (2u <= _Pos)
        {
            bez(i);
        }

        return (1 << (int)_Pos & *(int*)((int)((_Pos >> 5) * 4u) + (nint)i)) != 0;
    }

    internal static unsafe TreeMapEi.iterator* MakeEiIterator(TreeMapEi* i, TreeMapEi.iterator* p)
    {
        *(int*)((nint)p + 4) = *(int*)((nint)i + 4);
        *(int*)p = (int)i;
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEiConstIteratorNotEqual(TreeMapEi.const_iterator* i, TreeMapEi.const_iterator* _Right)
    {
        if (0u == *(uint*)i || (int)(*(uint*)i) != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)i + 4) != *(int*)((nint)_Right + 4);
    }

    internal static unsafe eh.reference* SetBitReference(eh.reference* i, [MarshalAs(UnmanagedType.U1)] bool _Val)
    {
        // The reference holds the bitset pointer at offset 0 and the position at offset 4;
        // positions 6 and above are handed to bil.
        uint num = *(uint*)((nint)i + 4);
        eh* ptr = *(eh**)i;
        if (6u <= num)
        {
            bil(ptr);
        }

        if (_Val)
        {
            // Setting ORs the bit into word num / 32, and clearing ANDs with its complement.
            // Example: num 4 sets mask 16 in word 0.
            ptr = (eh*)((int)((num >> 5) * 4u) + (nint)ptr);
            *(int*)ptr = *(int*)ptr | (1 << (int)num);
        }
        else
        {
            ptr = (eh*)((int)((num >> 5) * 4u) + (nint)ptr);
            *(int*)ptr = *(int*)ptr & ~(1 << (int)num);
        }

        return i;
    }

    internal static unsafe ek._Node** GetEkNodeLink(ek._Node* _Pnode)
    {
        return (ek._Node**)_Pnode;
    }

    internal static unsafe ek._Node** GetEkNodeLeft(ek._Node* _Pnode)
    {
        return (ek._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe ek._Node** GetEkNodeRight(ek._Node* _Pnode)
    {
        return (ek._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe CRuntimeClass* GetGeneralRuntimeClass()
    {
        return cuf();
    }

    internal static unsafe void BindGeneralSettingsControls(CGeneralSettingsPage* i, CDataExchange* pDX)
    {
        // The two DDX_CBIndex calls store the selected indexes of combo boxes 1044 and 1045 at
        // offsets 1084 and 1088.
        DDX_Control(pDX, 1061, (CWnd*)((nint)i + 664));
        DDX_Control(pDX, 1060, (CWnd*)((nint)i + 916));
        DDX_Control(pDX, 1062, (CWnd*)((nint)i + 1000));
        DDX_Control(pDX, 1044, (CWnd*)((nint)i + 832));
        DDX_Control(pDX, 1045, (CWnd*)((nint)i + 748));
        DDX_Control(pDX, 1046, (CWnd*)((nint)i + 1096));
        DDX_Control(pDX, 1047, (CWnd*)((nint)i + 1180));
        DDX_Control(pDX, 1048, (CWnd*)((nint)i + 1264));
        DDX_CBIndex(pDX, 1044, (int*)((nint)i + 1084));
        DDX_CBIndex(pDX, 1045, (int*)((nint)i + 1088));
        DDX_Text(pDX, 1048, (StringValue*)((nint)i + 1092));
    }

    internal static unsafe AFX_MSGMAP* GetGeneralMessageMap(CGeneralSettingsPage* i)
    {
        return biy();
    }

    internal static unsafe void ResetHyperLink(CHyperLink* i)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        *(int*)((nint)i + 8) = 0;
    }

    internal static unsafe CRuntimeClass* GetHyperLinkRuntimeClass()
    {
        return cvz();
    }

    internal static unsafe AFX_MSGMAP* GetMainFrameMessageMap(CMainFrame* i)
    {
        return bjw();
    }

    internal static unsafe int CreateMainFrame(CMainFrame* i, tagCREATESTRUCTW* cs)
    {
        // If the base creation step returns 0, the method returns 0 before the create structure is
        // changed or the splash screen is built.
        if (cwx((CFrameWnd*)i, cs) == 0)
        {
            return 0;
        }

        *(int*)((nint)cs + 32) = 13271040;
        *(int*)((nint)cs + 28) = 10;
        *(int*)((nint)cs + 24) = 100;
        *(int*)((nint)cs + 20) = 1030;
        *(int*)((nint)cs + 16) = 1300;
        // A 156-byte block is built into a splash screen by cni. If cni throws, the unwind helper
        // frees the block through DeleteMemory.
        CSplashScreen* ptr = (CSplashScreen*)@new(156u);
        bool flag = false;
        CSplashScreen* result;
        try
        {
            if (ptr != null)
            {
                result = cni(ptr);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&DeleteMemory, ptr);
            }
        }

        CSplashScreen* num = result;
        // The splash screen is set up with the frame as parent and the fixed arguments shown, then
        // given its color arguments and centered.
        cnl(num, (CWnd*)i, 0, 2000u, 15u);
        cnm(num, 203u, 255, 0, 255);
        CenterSplashScreen(num);
        return 1;
    }

    internal static unsafe void PrepareMainFrameWindow(CMainFrame* i)
    {
        cvy((CWnd*)i);
    }

    internal static unsafe void RestoreMainFrame(CMainFrame* i)
    {
        brb(*(CWinApp**)((nint)AfxGetModuleState() + 4));
    }

    internal static unsafe void ClearVariant(_variant_t* i)
    {
        // VariantClear releases what the variant holds and marks it empty.
        VariantClear((tagVARIANT*)i);
    }

    internal static unsafe CRuntimeClass* GetMainFrameRuntimeClass()
    {
        // The runtime-class getters share providers: cto, cuf or cvz return the class for several
        // dialog and page types.
        return cto();
    }

    internal static unsafe void BindPatchDetailControls(CPatchDetail* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1154, (CWnd*)((nint)i + 116));
        DDX_Control(pDX, 1155, (CWnd*)((nint)i + 344));
    }

    internal static unsafe CRuntimeClass* GetPatchDetailRuntimeClass()
    {
        return cto();
    }

    internal static unsafe void BindPatchDownloadControls(CPatchDownloadDlg* i, CDataExchange* pDX)
    {
        // Six member controls at offsets from 128 to 656 are tied to their dialog IDs.
        DDX_Control(pDX, 1116, (CWnd*)((nint)i + 128));
        DDX_Control(pDX, 1095, (CWnd*)((nint)i + 404));
        DDX_Control(pDX, 1096, (CWnd*)((nint)i + 488));
        DDX_Control(pDX, 1118, (CWnd*)((nint)i + 572));
        DDX_Control(pDX, 1120, (CWnd*)((nint)i + 656));
        DDX_Control(pDX, 1158, (CWnd*)((nint)i + 216));
    }

    internal static unsafe AFX_MSGMAP* GetPatchDownloadMessageMap(CPatchDownloadDlg* i)
    {
        return blb();
    }

    internal static unsafe int InitPatchDownloadDialog(CPatchDownloadDlg* i, CProductList* in_pSelectedPatchesList, CWnd* pParent)
    {
        *(int*)((nint)i + 124) = (int)pParent;
        CProductList* ptr = (CProductList*)@new(16u);
        bool flag = false;
        CProductList* result;
        try
        {
            if (ptr != null)
            {
                result = cgx(ptr, in_pSelectedPatchesList);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr);
            }
        }

        *(int*)((nint)i + 120) = (int)result;
        return 1;
    }
}
