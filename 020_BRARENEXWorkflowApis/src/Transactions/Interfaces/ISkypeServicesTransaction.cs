namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeServicesTransaction
    {
        /// <summary>Syncs the resources of the Skype organizations (of the one given, when not 0); their ids.</summary>
        System.Collections.Generic.List<int> SyncSkypeResources(int organizationId, bool logging);
    }
}
