using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    /// <summary>
    /// A login to try the database with.
    /// </summary>
    public partial class DatabaseConnectivityDto
    {
        public string DisplayName { get; set; }
        [Required]
        public string LoginName { get; set; }
        public string Password { get; set; }
    }
}
