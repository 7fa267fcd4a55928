namespace BRARENEX.Workflow.Apis.Models.User
{
    /// <summary>
    /// A role of the panel's users (DefaultRoleNames).
    /// </summary>
    public class UserRoleDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
