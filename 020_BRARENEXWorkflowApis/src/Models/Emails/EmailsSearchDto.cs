namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public partial class EmailsSearchDto
    {
        public int ByUserId { get; set; }
    }
}
