using System;
using System.Net;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IVirtualizationServerTransaction
    {
        BRARENEX.Common.Provisioning.Dtos.Commands.AddVm GetVirtualMachineForPermissionCheck(int virtualMachineId);
        BRARENEX.Workflow.Apis.Models.Results.VirtualMachineByGuidResult GetVirtualMachineByGuid(Guid arg0);
        object VmLimitsExceeded(BRARENEX.Common.Provisioning.Dtos.Commands.UpdateVm updateVmDto, int virtualMachineId, object arg2);
        BRARENEX.Workflow.Apis.Models.Results.ExecutePostCommandResult ReCreateOperationResult(object operationResult);
        int GetVmGuid(int virtualMachineId);
        BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerDb FirstOrDefaultById(int serverId);
        object GetVirtualizationProxyConfig(int serverId);
        BRARENEX.Workflow.Apis.Models.Results.VirtualMachineByIdResult GetVirtualMachineById(int virtualMachineId);
        BRARENEX.Workflow.Apis.Common.Results.ApiResult GetServerSystemVirtualMachinesList(int serverId);
        BRARENEX.Workflow.Apis.Common.Results.ApiResult GetServerSystemVirtualMachinesDetails(int serverId, string virtualMachineGuid);
        void CheckVirtualMachineDependencies(object vm);
        BRARENEX.Workflow.Apis.Common.Results.ApiResult ListVirtualMachines(object sortAction, object sortField, object sortValue, object page, object rpp);
        object GetVmAllSnapShots(int virtualMachineId, object apiUserId);
        HttpStatusCode GetVmSnapShotsDetail(int snapShotId);
        object CreateVm(Guid arg0, string arg1, object displayName, object id, uint[] arg4, object roleId, object serverRegionId, object password, object username, object defaultTimeoutInMinute, object arg10, string arg11, object template, object isProductionSystem, object arg14, object id2, bool arg16, object requestedResourceAssignmentType, object clusterConfigurationId);
        void TransferVm(object vm, object operation, object clusterConfigurationId);
        HttpStatusCode ChangeGuestUserPassword(int virtualMachineId, object newGuestPassword);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult GetVirtualMachineThumbnail(int virtualMachineId);
    }
}
