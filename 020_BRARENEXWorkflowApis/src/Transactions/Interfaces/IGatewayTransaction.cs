/*
 * Declares gateway operations scoped by an owner id: listing and reading gateways, adding, editing
 * and deleting them, and managing config variables, per-user gateway config and currency settings.
 * Results differ per member: the add returns an EGatewayResponse, the edit and the config adds
 * return a bool, and the delete returns an int.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IGatewayTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Gateway.GatewayDto> GetAllGateways(BRARENEX.Workflow.Apis.Models.Gateway.GatewaySearchDto searchDto, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Gateway.GatewayDto GetGatewaySettings(int gatewayId, int ownerId);
        BRARENEX.Workflow.Apis.Models.Gateway.EGatewayResponse AddGatewaySettings(BRARENEX.Workflow.Apis.Models.Gateway.GatewayDto input, int ownerId);
        bool EditGatewaySettings(BRARENEX.Workflow.Apis.Models.Gateway.GatewayDto input, int ownerId);
        int DeleteGateway(int gatewayId, int ownerId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Users.UserGatewayDto> GetUserGateways(BRARENEX.Workflow.Apis.Models.Users.UserGatewaySearchDto searchDto, int ownerId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Gateway.GatewayConfigVariablesDto> GetGatewayConfigVariables(int gatewayId, int ownerId);
        bool AddGatewayConfigVariables(BRARENEX.Workflow.Apis.Models.Gateway.GatewayConfigVariablesDto input, int ownerId);
        /// <summary>
        /// Here ownerId comes before userId, while the currency member takes userId first; the last
        /// bool is arg3.
        /// </summary>
        bool AddUserGatewayConfig(BRARENEX.Workflow.Apis.Models.Gateway.GatewayConfigVariablesDto input, int ownerId, int userId, bool arg3);
        bool AddUpdateUserGatewayCurrencySetting(BRARENEX.Workflow.Apis.Models.Gateway.GatewayCurrencySettingDto input, int userId, int ownerId);
    }
}
