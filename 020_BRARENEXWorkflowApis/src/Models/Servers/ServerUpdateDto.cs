namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// The changes to a server (values left empty stay as they are).
    /// </summary>
    public class ServerUpdateDto
    {
        public string SystemName { get; set; }
        public string Status { get; set; }
        public string InternalIp { get; set; }
        public string PackageName { get; set; }
    }
}
