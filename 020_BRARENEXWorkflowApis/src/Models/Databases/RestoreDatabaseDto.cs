using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class RestoreDatabaseDto
    {
        /// <summary>The backup (as the backup action named it) to restore.</summary>
        [Required]
        public string BackupName { get; set; }
    }
}
