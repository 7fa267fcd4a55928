namespace BRARENEX.Workflow.Apis.Models.Databases
{
    /// <summary>
    /// The database engine of a server (e.g. "MsSql", "MySql") and the administrator the panel
    /// signs in with.
    /// </summary>
    public partial class DatabaseBaseDto
    {
        public string DatabaseServerType { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
    }
}
