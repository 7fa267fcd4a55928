namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainNameServersDto
    {
        public object ChangeAllDomains { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.NameServers NameServers { get; set; }
    }
}
