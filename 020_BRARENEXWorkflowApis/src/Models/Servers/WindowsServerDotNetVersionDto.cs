namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// A .NET Framework version installed on a Windows server.
    /// </summary>
    public partial class WindowsServerDotNetVersionDto
    {
        public string Version { get; set; }
        public int Release { get; set; }
    }
}
