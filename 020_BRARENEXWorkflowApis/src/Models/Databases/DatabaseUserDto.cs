using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    /// <summary>
    /// A login of a database server and the databases it may use.
    /// </summary>
    public partial class DatabaseUserDto
    {
        public int Id { get; set; }
        [Required]
        public string DisplayName { get; set; }
        public string Password { get; set; }
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
        public System.Collections.Generic.List<int> DatabaseIds { get; set; } = new System.Collections.Generic.List<int>();
    }
}
