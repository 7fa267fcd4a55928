namespace BRARENEX.Workflow.Apis.Models.Office365
{
    /// <summary>
    /// The cloud network settings of an Office 365 server role (stored as JSON).
    /// </summary>
    public class Office365ServerRole
    {
        public string VNetwork { get; set; }
        public string Subnet { get; set; }
    }
}
