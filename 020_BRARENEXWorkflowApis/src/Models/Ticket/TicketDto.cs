/*
 * A support ticket as it is sent and returned: number, subject, text, status, priority, category,
 * the user who raised it and its creation time. Only Subject is validated, so model validation
 * rejects a null or empty subject and nothing else.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Ticket
{
    public partial class TicketDto
    {
        public int Id { get; set; }
        public string TicketNumber { get; set; }
        [Required]
        public string Subject { get; set; }
        public string Description { get; set; }
        /// <summary>"Open", "InProgress" or "Closed".</summary>
        public string Status { get; set; }
        public string Priority { get; set; }
        public int CategoryId { get; set; }
        /// <summary>The user who raised the ticket.</summary>
        public int UserId { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
