/*
 * A database id with a new size in MB. Range makes a size below 1 fail validation.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class UpdateDatabaseDto
    {
        public int DatabaseId { get; set; }
        [Range(1, long.MaxValue)]
        public long SizeMb { get; set; }
    }
}
