namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserDisableOptionDto
    {
        /// <summary>Whether the users under the disabled user are disabled too.</summary>
        public bool DisableChildUsers { get; set; }
        public string Reason { get; set; }
    }
}
