namespace BRARENEX.Common.Helpers
{
    public static partial class XDebugHelper
    {
        public static void XDebug(string arg0) { throw new System.NotImplementedException(); }
    }
}
