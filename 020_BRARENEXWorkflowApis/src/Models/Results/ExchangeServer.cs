namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExchangeServer
    {
        public object NoRightToAssignMailboxPolicy { get; set; }
        public object ExchangeServiceNotEnabledForOrganization { get; set; }
        public object NoRightToAssignOrganization { get; set; }
        public object ExchangeServiceNotProvisionedForOrganization { get; set; }
        public object DomainNotPartOfOrganization { get; set; }
        public object NoRightToManageExchangeMailbox { get; set; }
    }
}
