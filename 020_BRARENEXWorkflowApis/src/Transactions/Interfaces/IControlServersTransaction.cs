namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IControlServersTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ControlServerResult AddControlServer(BRARENEX.Workflow.Apis.Models.ControlServers.ControlServerDto input);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<object> GetControlServers(object skip, object take, object search, object sortBy, object sortDescending);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<object> UpdateControlServerCredentials(int controlserverId, object userName, object apiKey);
        BRARENEX.Common.Helpers.Extensions.ServiceResponse<object> UpdateControlServerActiveFlag(int controlserverId, object valueOrDefault);
        object GetControlServerDetails(int controlserverId);
    }
}
