namespace BRARENEX.Workflow.Apis.Models.FtpUser
{
    public partial class FtpUserSearchDto
    {
        /// <summary>Part of the user name (all when empty).</summary>
        public string DisplayName { get; set; }
    }
}
