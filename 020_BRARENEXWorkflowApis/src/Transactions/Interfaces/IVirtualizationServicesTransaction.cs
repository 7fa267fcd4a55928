namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IVirtualizationServicesTransaction
    {
        /// <summary>Starts the queued virtual machine operations of the provisioning server (0: of every server); the status each has then, by operation id.</summary>
        System.Collections.Generic.Dictionary<int, string> StartQueuedVmOperations(int provisioningServerId);
    }
}
