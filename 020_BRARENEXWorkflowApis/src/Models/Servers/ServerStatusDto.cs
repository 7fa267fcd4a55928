namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// A server and whether it answers.
    /// </summary>
    public class ServerStatusDto
    {
        public int Id { get; set; }
        public string SystemName { get; set; }
        public string Status { get; set; }
    }
}
