namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Result codes of the system helpers; they return the Win32 error code, 0 on success.
    /// </summary>
    internal enum UtilErrorCodeDef : uint
    {
        CASUA_NO_ERROR = 0,
    }
}
