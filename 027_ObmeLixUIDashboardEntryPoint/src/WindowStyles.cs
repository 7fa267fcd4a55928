using System;

namespace ObmeLix.UI.Dashboard.EntryPoint
{
    /// <summary>
    /// Win32 window styles of the hosted dashboard window.
    /// </summary>
    [Flags]
    public enum WindowStyles : uint
    {
        WS_VISIBLE = 0x10000000,
        WS_CHILD = 0x40000000,
    }
}
