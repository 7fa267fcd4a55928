namespace BRARENEX.Workflow.Apis.Models.WebServer
{
    public partial class DomainControllerDto
    {
        /// <summary>The Active Directory domain the controllers serve (all when empty).</summary>
        public string DomainName { get; set; }
    }
}
