/*
 * Identifies a queued operation by its id and name, the user who created it, its organization, and
 * a Guid correlation id that is Guid.Empty until set.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models
{
    public partial class QueuedOperationDto
    {
        public int Id { get; set; }
        public string OperationName { get; set; }
        public int CreatedByUserId { get; set; }
        public Guid CorrelationId { get; set; }
        public int OrganizationId { get; set; }
    }
}
