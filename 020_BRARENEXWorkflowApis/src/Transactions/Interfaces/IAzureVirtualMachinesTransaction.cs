/*
 * Read operations on Azure virtual machines: a server model by machine id, a ByIdResult lookup and
 * a searched list of summaries.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IAzureVirtualMachinesTransaction
    {
        /// <summary>
        /// The nullable conditionalApiUserId lets callers leave out the user scope.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.ServerModelResult GetServerModel(int virtualMachineId, int? conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(int virtualMachineId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SnapShot.CloudVirtualMachineSimpleDto> GetListServerModel(BRARENEX.Workflow.Apis.Models.CloudVirtualization.CloudVirtualMachineSearchDto searchDto);
    }
}
