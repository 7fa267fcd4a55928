namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeServicesTransaction
    {
        /// <summary>Syncs the resources of the Exchange organizations (of the one given, when not 0); their ids.</summary>
        System.Collections.Generic.List<int> SyncExchangeResources(int organizationId, bool logging);
    }
}
