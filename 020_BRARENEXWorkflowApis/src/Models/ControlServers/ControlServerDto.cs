namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    /// <summary>
    /// A control server (a cloud account the panel provisions through).
    /// </summary>
    public class ControlServerDto
    {
        public int SystemId { get; set; }
        public string SystemName { get; set; }
        public bool IsActive { get; set; }
    }
}
