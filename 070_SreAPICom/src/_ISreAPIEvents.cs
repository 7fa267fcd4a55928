/*
 * Declares a late-bound COM event interface whose one call carries a message id, a dispatch data
 * object and a result, plus a matching delegate.
 */
namespace SreAPICom {

  using System;
  using System.Runtime.InteropServices;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[Guid("4553E93B-B4C5-47DD-9943-54A891C1673F")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface _ISreAPIEvents {

/// <summary>
/// Dispatch id 1 selects this call in IDispatch invocations; dwMsgRet is passed by reference.
/// </summary>
[DispId(1)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
void API([In] uint msgId, [In] [MarshalAs(UnmanagedType.IDispatch)] object pIData, ref uint dwMsgRet);
}

/// <summary>
/// Here dwMsgRet is out, so every handler must assign it.
/// </summary>
[ComVisible(false)]
public delegate void _ISreAPIEvents_APIEventHandler([In] uint msgId, [In] [MarshalAs(UnmanagedType.IDispatch)] object pIData, out uint dwMsgRet);
}
