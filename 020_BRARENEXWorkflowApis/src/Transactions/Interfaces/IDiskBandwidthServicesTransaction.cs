namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDiskBandwidthServicesTransaction
    {
        /// <summary>Each user's use of the kind ("Disk", "Bandwidth") this month, with its limit.</summary>
        object CalculateUsage(string kind);
        /// <summary>Mails the users who used more of the kind this month than their limit; the count mailed.</summary>
        int CalculateOverUsage(string kind);
    }
}
