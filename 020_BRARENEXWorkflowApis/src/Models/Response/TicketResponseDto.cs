/*
 * Holds one reply: the ids of the reply and of its ticket, the required message text, the author's
 * user id, and the time it was created.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Response
{
    /// <summary>
    /// A reply to a ticket.
    /// </summary>
    public partial class TicketResponseDto
    {
        public int TicketResponseId { get; set; }
        public int TicketId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string Message { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a value that is never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
    }
}
