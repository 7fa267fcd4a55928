/*
 * Takes the server id to search by. Under validation, Range rejects 0 and negative ids.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class ImportDatabaseSearchDto
    {
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
    }
}
