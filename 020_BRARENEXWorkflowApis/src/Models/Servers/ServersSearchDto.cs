namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// A server search: words of the name, and the status.
    /// </summary>
    public class ServersSearchDto
    {
        public string Search { get; set; }
        public string Status { get; set; }
    }
}
