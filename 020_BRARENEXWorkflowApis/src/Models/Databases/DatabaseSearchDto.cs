namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class DatabaseSearchDto
    {
        public int? ServerId { get; set; }
        /// <summary>Part of the name (all when empty).</summary>
        public string DisplayName { get; set; }
    }
}
