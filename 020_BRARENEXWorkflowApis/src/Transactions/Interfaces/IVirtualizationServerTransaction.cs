/*
 * Declares the virtual machine and virtualization server operations of the transaction layer:
 * lookups by numeric id or GUID, permission and price-limit checks, creation, transfer, snapshots,
 * guest password change and thumbnail retrieval. Members differ in how they report: some return
 * typed models or results, some an ApiResult, some a bare HTTP status code, and some nothing.
 */
using System.Collections.Generic;
using System;
using System.Net;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IVirtualizationServerTransaction
    {
        /// <summary>
        /// TransferVm takes this same permission model, so its input can come from here.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Virtualization.VirtualMachinePermissionDto GetVirtualMachineForPermissionCheck(int virtualMachineId);
        BRARENEX.Workflow.Apis.Models.Results.VirtualMachineByGuidResult GetVirtualMachineByGuid(Guid virtualMachineGuid);
        /// <summary>The price list entry the change would exceed, or null when the machine stays within its limits.</summary>
        BRARENEX.Workflow.Apis.Models.Virtualization.PriceListVmDto VmLimitsExceeded(BRARENEX.Common.Provisioning.Dtos.Commands.UpdateVm updateVmDto, int virtualMachineId, List<string> entityServices);
        BRARENEX.Common.Provisioning.Dtos.Commands.VmOperationResult ReCreateOperationResult(BRARENEX.Common.Provisioning.Dtos.Commands.VmOperationResult operationResult);
        /// <summary>
        /// Turns the numeric id into the GUID that GetVirtualMachineByGuid takes.
        /// </summary>
        Guid GetVmGuid(int virtualMachineId);
        BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerDb FirstOrDefaultById(int serverId);
        BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerDb GetVirtualizationProxyConfig(int serverId);
        BRARENEX.Workflow.Apis.Models.Results.VirtualMachineByIdResult GetVirtualMachineById(int virtualMachineId);
        BRARENEX.Workflow.Apis.Common.Results.ApiResult GetServerSystemVirtualMachinesList(int serverId);
        /// <summary>
        /// Takes the machine GUID as a string, unlike GetVirtualMachineByGuid, which takes a Guid.
        /// </summary>
        BRARENEX.Workflow.Apis.Common.Results.ApiResult GetServerSystemVirtualMachinesDetails(int serverId, string virtualMachineGuid);
        /// <summary>
        /// Takes the result of GetVirtualMachineById and returns nothing.
        /// </summary>
        void CheckVirtualMachineDependencies(BRARENEX.Workflow.Apis.Models.Results.VirtualMachineByIdResult vm);
        /// <summary>
        /// Paged by page number and rpp; sorting is given by three strings.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<List<BRARENEX.Common.Provisioning.Dtos.Commands.VMResult>> ListVirtualMachines(string sortAction, string sortField, string sortValue, int page, int rpp);
        List<BRARENEX.Workflow.Apis.Models.SnapShot.CloudSnapShotDetailDto> GetVmAllSnapShots(int virtualMachineId, int apiUserId);
        /// <summary>
        /// Answers with an HTTP status code only, not snapshot data.
        /// </summary>
        HttpStatusCode GetVmSnapShotsDetail(int snapShotId);
        /// <summary>
        /// Returns the same result type as GetVirtualMachineById; the caller supplies the new
        /// machine's GUID, and addresses are given by unsigned id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.VirtualMachineByIdResult CreateVm(Guid virtualMachineGuid, string systemName, string displayName, int ownerId, uint[] ipAddressIds, int roleId, int serverRegionId, string password, string userName, int timeoutInMinutes, string domain, string notes, string template, bool isProductionSystem, string network, int operationId, bool startAfterCreate, string requestedResourceAssignmentType, int clusterConfigurationId);
        void TransferVm(BRARENEX.Workflow.Apis.Models.Virtualization.VirtualMachinePermissionDto vm, BRARENEX.Workflow.Apis.Models.QueuedOperationDto operation, int clusterConfigurationId);
        HttpStatusCode ChangeGuestUserPassword(int virtualMachineId, string newGuestPassword);
        System.Threading.Tasks.Task<System.IO.Stream> GetVirtualMachineThumbnail(int virtualMachineId);
        /// <summary>Records the virtual machine the provisioning endpoint created (its answer) for the request.</summary>
        void RecordAddedVirtualMachine(BRARENEX.Workflow.Apis.Models.Virtualization.AddVmDto input, BRARENEX.Common.Provisioning.Dtos.Commands.AddVmOperationResult result);
    }
}
