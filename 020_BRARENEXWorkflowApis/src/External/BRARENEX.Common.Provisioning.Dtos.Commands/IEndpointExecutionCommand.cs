namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial interface IEndpointExecutionCommand
    {
        object ConstructCommand(int virtualMachineId, BRARENEX.Common.Provisioning.Dtos.Commands.UpdateVm updateVmDto);
        object ConstructCommand(object arg0, object virtualMachineId, object arg2);
        object ConstructCommand(object virtualMachineId);
        BRARENEX.Workflow.Apis.Models.Results.ExecutePostCommandResult ExecutePostCommand(object cmd, BRARENEX.Workflow.Apis.Models.Virtualization.UpdateVmDto input, object arg2, object arg3, object arg4);
        BRARENEX.Workflow.Apis.Models.Results.ExecutePostCommandResult ExecutePostCommand(object cmd, object arg1, object arg2, object arg3);
    }
}
