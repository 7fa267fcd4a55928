/*
 * Links one database user id to a list of database ids. The list starts empty rather than null.
 */
namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class AssignDatabasestoUserDto
    {
        public int databaseUserId { get; set; }
        public System.Collections.Generic.List<int> DatabaseIds { get; set; } = new System.Collections.Generic.List<int>();
    }
}
