namespace BRARENEX.Workflow.Apis.Models.Office365
{
    public partial class Office365CustomerCredentialDto
    {
        public object ApiUserId { get; set; }
        public object ClientId { get; set; }
        public object ClientSecret { get; set; }
        public object TenantId { get; set; }
    }
}
