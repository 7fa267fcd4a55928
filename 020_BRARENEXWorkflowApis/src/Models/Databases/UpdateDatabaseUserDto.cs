/*
 * A database id and a password. Required fails a null, empty or whitespace password.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class UpdateDatabaseUserDto
    {
        public int DatabaseId { get; set; }
        [Required]
        public string Password { get; set; }
    }
}
