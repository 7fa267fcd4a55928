/*
 * Operations on Amazon-hosted virtual machines: create, read, update, delete, list, snapshots,
 * power actions, ownership transfer, current state and password retrieval. The snapshot, state and
 * power methods take an AmazonVmDetailResult rather than an id, so a caller must first obtain one,
 * for example from GetAmazonVmDetail or CheckIfExist, and then pass it on.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IAmazonVirtualMachinesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult AddAwsVm(BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudAddVmDto input, int userId, int arg2);
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult GetAmazonVmDetail(int virtualMachineId);
        bool UpdateAmazonVm(int virtualMachineId, BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudAddVmDto input);
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult CheckIfExist(int virtualMachineId);
        bool DeleteAmazonVm(int virtualMachineId);
        /// <summary>
        /// Besides the list, this hands back a Constants.AwsVirtualMachine value through its out
        /// parameter, so every caller must supply a variable to receive it.
        /// </summary>
        List<BRARENEX.Workflow.Apis.Models.SnapShot.CloudVirtualMachineSimpleDto> ListVms(BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudVirtualMachineSearchDto searchDto, out BRARENEX.Workflow.Apis.Common.Constants.AwsVirtualMachine searchDtoOut);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SnapShot.CloudSnapShotDetailDto> ListSnapShots(int virtualMachineId);
        bool TakeAmazonSnapShot(string name, BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm);
        /// <summary>
        /// Returns nothing, so the call itself does not tell the caller whether the state was
        /// stored.
        /// </summary>
        void UpdateAmazonVmState(BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm, BRARENEX.Workflow.Apis.Common.Constants.VmCloudStateEnum unknown);
        bool ApplyAmazonSnapShot(BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm, string snapShotName);
        /// <summary>
        /// Takes a user id together with the snapshot id, unlike the other snapshot methods, which
        /// work from the machine.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.SnapShot.CloudSnapShotDetailDto GetSnapShotDetail(int snapShotId, int userId);
        /// <summary>
        /// Deletes a snapshot by its id on the given machine.
        /// </summary>
        bool DeleteAmazonSnapShot(BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm, int snapshotId);
        bool StartAmazonVm(BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm);
        bool RebootAmazonVm(BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm);
        bool ShutdownAmazonVm(BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult vm);
        /// <summary>
        /// Takes the transfer input, the machine's id and a user id, in that order.
        /// </summary>
        bool TransferAmazonVm(BRARENEX.Workflow.Apis.Models.CloudVirtualization.TransferCloudVmDto input, int virtualMachineId, int userId);
        string GetVmCurrentState(int virtualMachineId);
        /// <summary>
        /// The private key travels inside FetchCloudMachinePasswordDto, and the machine is given
        /// separately by id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmUserPasswordResult GetAmazonVmUserPassword(BRARENEX.Workflow.Apis.Models.SnapShot.FetchCloudMachinePasswordDto input, int virtualMachineId);
    }
}
