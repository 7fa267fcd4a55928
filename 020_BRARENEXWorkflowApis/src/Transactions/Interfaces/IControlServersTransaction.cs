/*
 * Declares control server management with every result wrapped in a ServiceResponse: adding,
 * paging, changing credentials or active state, reading details and listing provisioning servers.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IControlServersTransaction
    {
        /// <summary>
        /// Adding and reading details both return the variant that carries credentials, while the
        /// list returns plain ControlServerDto items.
        /// </summary>
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<BRARENEX.Workflow.Apis.Models.ControlServers.ControlServerWithCredentialsDto> AddControlServer(BRARENEX.Workflow.Apis.Models.ControlServers.ControlServerDto input);
        /// <summary>
        /// Skip and take may be passed as null; sortBy names the field and sortDescending reverses
        /// the order.
        /// </summary>
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ControlServers.ControlServerDto>> GetControlServers(int? skip, int? take, string search, string sortBy, bool sortDescending);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<object> UpdateControlServerCredentials(int controlserverId, string userName, string apiKey);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<object> UpdateControlServerActiveFlag(int controlserverId, bool isActive);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<BRARENEX.Workflow.Apis.Models.ControlServers.ControlServerWithCredentialsDto> GetControlServerDetails(int controlserverId);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetProvisioningServers(BRARENEX.Workflow.Apis.Models.ControlServers.ProvisioningServersSearchDto search);
    }
}
