namespace ObmeLix.CommunicationFoundation.PInvoke.cstool
{
    /// <summary>
    /// Values cstool reports for its settings; ServerType is the "ServerType" setting.
    /// </summary>
    public static class CstENUM
    {
        public enum ServerType : uint
        {
            Unknown = 0,
            Primary = 1,
            Member = 2,
            Standalone = 3,
        }
    }
}
