namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class RegisteredDomainDto
    {
        public string RegContactType { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Contacts Contacts { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto TechContact { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto AdminContact { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto RegContact { get; set; }
    }
}
