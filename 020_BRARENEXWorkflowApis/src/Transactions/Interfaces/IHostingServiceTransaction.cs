namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IHostingServiceTransaction
    {
        BRARENEX.Workflow.Apis.Models.Attachments.DeleteAutomationOutputDto GetAllHostingServices();
    }
}
