/*
 * Declares a COM interface with a parameterless Initialize at DispId 1 and Terminate at DispId 2;
 * it does not derive from INotifyHandler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NotifyHandler
{
    [ComImport]
    [Guid("5F55BAE3-6381-433E-9CDB-916D298DDB67")]
    [TypeLibType((short) 4160)]
    public interface INotifyHandlerMaintain
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
    }
}
