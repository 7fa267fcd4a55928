namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class AddUserDto
    {
        public int ParentId { get; set; }
        public bool IsCascadless { get; set; }
    }
}
