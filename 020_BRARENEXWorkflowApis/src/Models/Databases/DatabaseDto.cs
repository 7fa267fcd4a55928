using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    /// <summary>
    /// A database of a customer on a database server.
    /// </summary>
    public partial class DatabaseDto
    {
        public int Id { get; set; }
        [Required]
        public string DisplayName { get; set; }
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
        public long SizeMb { get; set; }
    }
}
