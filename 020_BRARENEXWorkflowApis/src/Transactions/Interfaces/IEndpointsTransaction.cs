/*
 * Lists endpoints page by page, wrapped in ApiResult<PagedResult>.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEndpointsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.PagedResult> GetAllEndpoints(string arg0, int arg1, int arg2);
    }
}
