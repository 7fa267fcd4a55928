namespace BRARENEX.Workflow.Apis.Models.BandWidthUsage
{
    public partial class UsersUsageSearchDto
    {
        public System.DateTime? From { get; set; }
        public System.DateTime? To { get; set; }
        /// <summary>Only the users who used more than their limit.</summary>
        public bool OverUsageOnly { get; set; }
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }
}
