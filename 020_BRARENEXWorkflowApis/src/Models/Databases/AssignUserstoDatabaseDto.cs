/*
 * Links one database id to a list of database user ids. The list starts empty rather than null.
 */
namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class AssignUserstoDatabaseDto
    {
        public int DatabaseId { get; set; }
        public System.Collections.Generic.List<int> DatabaseUserIds { get; set; } = new System.Collections.Generic.List<int>();
    }
}
