/*
 * Declares one read of every hosting service, which returns them as a list of response-model
 * CategoryDto objects rather than a hosting-specific type.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IHostingServiceTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Response.CategoryDto> GetAllHostingServices();
    }
}
