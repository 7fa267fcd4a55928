namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365ServicesTransaction
    {
        /// <summary>Syncs the resources of the Office 365 organizations (of the one given, when not 0); their ids.</summary>
        System.Collections.Generic.List<int> SyncOffice365Resources(int organizationId, bool logging);
    }
}
