namespace BRARENEX.Workflow.Apis.Models.BandWidthUsage
{
    public partial class UsageSearchDto
    {
        /// <summary>The user whose usage is asked for (0: every user the caller sees).</summary>
        public int UserId { get; set; }
        public System.DateTime? From { get; set; }
        public System.DateTime? To { get; set; }
    }
}
