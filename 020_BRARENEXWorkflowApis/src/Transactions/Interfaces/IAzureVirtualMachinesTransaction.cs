namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IAzureVirtualMachinesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ServerModelResult GetServerModel(int virtualMachineId, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(int virtualMachineId);
        T GetListServerModel<T>(BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudVirtualMachineSearchDto searchDto);
    }
}
