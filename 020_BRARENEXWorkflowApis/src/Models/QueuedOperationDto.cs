using System;

namespace BRARENEX.Workflow.Apis.Models
{
    public partial class QueuedOperationDto
    {
        public object OperationName { get; set; }
        public object CreatedByUserId { get; set; }
        public Guid CorrelationId { get; set; }
        public int OrganizationId { get; set; }
    }
}
