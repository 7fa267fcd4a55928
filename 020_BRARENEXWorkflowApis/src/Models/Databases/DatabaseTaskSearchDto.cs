namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class DatabaseTaskSearchDto
    {
        /// <summary>Only this action ("Backup", "Shrink", "Restore", ...); all when empty.</summary>
        public string Action { get; set; }
    }

    /// <summary>
    /// Something done to a database, when, and what came of it.
    /// </summary>
    public class DatabaseTaskDto
    {
        public string Action { get; set; }
        public System.DateTime Time { get; set; }
        public string Result { get; set; }
    }
}
