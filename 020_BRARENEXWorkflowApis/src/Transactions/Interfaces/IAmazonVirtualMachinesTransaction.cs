using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IAmazonVirtualMachinesTransaction
    {
        object AddAwsVm(BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudAddVmDto input, object userId, object arg2);
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult GetAmazonVmDetail(int virtualMachineId);
        bool UpdateAmazonVm(int virtualMachineId, BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudAddVmDto input);
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmDetailResult CheckIfExist(int virtualMachineId);
        bool DeleteAmazonVm(int virtualMachineId);
        List<object> ListVms(BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudVirtualMachineSearchDto searchDto, out BRARENEX.Workflow.Apis.Common.Constants.AwsVirtualMachine searchDtoOut);
        object ListSnapShots(int virtualMachineId);
        bool TakeAmazonSnapShot(object name, object vm);
        void UpdateAmazonVmState(object vm, object unknown);
        bool ApplyAmazonSnapShot(object vm, object snapShotName);
        object GetSnapShotDetail(int snapShotId, object userId);
        bool DeleteAmazonSnapShot(object vm, int snapshotId);
        bool StartAmazonVm(object vm);
        bool RebootAmazonVm(object vm);
        bool ShutdownAmazonVm(object vm);
        bool TransferAmazonVm(BRARENEX.Workflow.Apis.Models.CloudVirtualization.TransferCloudVmDto input, int virtualMachineId, object userId);
        object GetVmCurrentState(int virtualMachineId);
        BRARENEX.Workflow.Apis.Models.Results.AmazonVmUserPasswordResult GetAmazonVmUserPassword(BRARENEX.Workflow.Apis.Models.SnapShot.FetchCloudMachinePasswordDto input, int virtualMachineId);
    }
}
