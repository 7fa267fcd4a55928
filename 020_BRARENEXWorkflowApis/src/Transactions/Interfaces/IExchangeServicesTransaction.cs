namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeServicesTransaction
    {
        /// <summary>Syncs the resources of the Exchange organizations (of the one given, when not 0); their ids.</summary>
        System.Collections.Generic.List<int> SyncExchangeResources(int organizationId, bool logging);
        /// <summary>Runs the queued organization (Exchange) operations; their ids.</summary>
        System.Collections.Generic.List<int> RunQueuedExchangeOperations();
        /// <summary>Counts each owner's mailboxes into the "Mailboxes" quota of today; the owners counted.</summary>
        System.Collections.Generic.List<int> SyncMailboxes();
    }
}
