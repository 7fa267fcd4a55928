using BRARENEX.Workflow.Apis.Models.BandWidthUsage;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The bandwidth the users used (a conditional user id of 0 sees every user, any other only its tree).
    /// </summary>
    public partial interface IBandWidthUsageTransaction
    {
        /// <summary>The usage by period: flag "daily" or "monthly".</summary>
        object GetBandwidthUsageReport(string flag, UsageSearchDto searchDto, int conditionalApiUserId);
        /// <summary>Each user's usage in the period, with its limit.</summary>
        object GetBandwidthUsageUsers(UsersUsageSearchDto searchDto, int conditionalApiUserId, out int totalCount);
    }
}
