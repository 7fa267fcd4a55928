namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// How many servers there are, and how many are down.
    /// </summary>
    public class ServersStatsDto
    {
        public int Total { get; set; }
        public int Down { get; set; }
    }
}
