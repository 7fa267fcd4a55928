namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainNameServersDto
    {
        public bool ChangeAllDomains { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.NameServers NameServers { get; set; }
    }
}
