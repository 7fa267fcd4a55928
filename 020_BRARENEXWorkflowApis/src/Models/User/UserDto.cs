namespace BRARENEX.Workflow.Apis.Models.User
{
    /// <summary>
    /// A user of the panel as the other actions look it up.
    /// </summary>
    public class UserDto
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string EmailAddress { get; set; }
        public int? ParentId { get; set; }
        public int? TenantId { get; set; }
        public int RoleId { get; set; }
        /// <summary>The address the user signs in from and the server the user sits on.</summary>
        public string Ip { get; set; }
        public int ServerId { get; set; }
        /// <summary>Whether the user's plan lists show only original plans (null: the default).</summary>
        public bool? PlanFilterFlag { get; set; }
    }
}
