/*
 * Names the new owner of a website; an id below 1, including an omitted one, fails validation.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Website
{
    public partial class TransferWebsiteDto
    {
        [Range(1, int.MaxValue)]
        public int NewOwnerId { get; set; }
    }
}
