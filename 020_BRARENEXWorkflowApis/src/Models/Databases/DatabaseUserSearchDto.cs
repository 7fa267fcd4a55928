namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class DatabaseUserSearchDto
    {
        public int? ServerId { get; set; }
        /// <summary>Part of the login name (all when empty).</summary>
        public string DisplayName { get; set; }
    }
}
