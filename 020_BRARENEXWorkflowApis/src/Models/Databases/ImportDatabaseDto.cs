using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    /// <summary>
    /// A database the server holds that the panel is to take over for an owner.
    /// </summary>
    public partial class ImportDatabaseDto
    {
        [Required]
        public string DisplayName { get; set; }
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
    }
}
