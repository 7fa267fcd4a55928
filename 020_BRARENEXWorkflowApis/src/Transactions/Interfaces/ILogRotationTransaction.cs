namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ILogRotationTransaction
    {
        /// <summary>Sets the owner's log rotation (409 when the owner has one).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.LogRotation.LogRotationDto> AddLogRotation(int ownerId, BRARENEX.Workflow.Apis.Models.LogRotation.LogRotationDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.LogRotation.LogRotationDto> GetLogRotation(int ownerId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.LogRotation.LogRotationDto> UpdateLogRotation(int ownerId, BRARENEX.Workflow.Apis.Models.LogRotation.LogRotationDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteLogRotation(int ownerId);
        /// <summary>Rotates the logs of each owner whose rotation is due (never run, or its frequency passed since); the owners rotated.</summary>
        System.Collections.Generic.List<int> RotateLogs();
    }
}
