namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeRegistrarPoolDto
    {
        public object Id { get; set; }
        public object Fqdn { get; set; }
        public int SkypeUsersNumber { get; set; }
    }
}
