namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDiskBandwidthServicesTransaction
    {
    }
}
