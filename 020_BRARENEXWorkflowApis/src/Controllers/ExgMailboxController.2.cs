using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    public partial class ExgMailboxController
    {
        public void UpDateRequestWithSuitableMbxPolicyAndLocationForOmo(BRARENEX.Workflow.Amazon.ExgAddMailboxDto input) { throw new System.NotImplementedException(); }
        public bool CanUserAccessResource(string arg0, int exchangePolicyId) { throw new System.NotImplementedException(); }
        public bool IsSubscribedService(string arg0, int organizationId) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxEnableDisableDto InvokeApi(HttpMethod post, BRARENEX.Workflow.Amazon.ExgAddMailboxDto input) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxEnableDisableDto InvokeApi(HttpMethod put, BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxEnableDisableDto input, int exgMailboxId) { throw new System.NotImplementedException(); }
        public object HeaderApiClientId { get; set; }
        public object HeaderApplicationName { get; set; }
        public object HeaderApiUserId { get; set; }
        public object SetOrganizationDetails(int organizationId) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult InvokeOperationChecks(int organizationId, int exchangePolicyId) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult InvokeOperationChecks(int organizationId, int exchangePolicyId, int arg2) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.DefaultExchangeServerRoleConfigResult GetDefaultExchangeServerRoleConfig(int organizationId, int arg1) { throw new System.NotImplementedException(); }
    }
}
