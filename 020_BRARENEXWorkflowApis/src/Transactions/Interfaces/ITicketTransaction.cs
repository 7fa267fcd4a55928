using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Response;
using BRARENEX.Workflow.Apis.Models.Ticket;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Support tickets, their replies, attachments and categories. A conditional user id of 0 (an
    /// administrator) reaches every ticket, any other id only the tickets of that user's tree.
    /// </summary>
    public partial interface ITicketTransaction
    {
        /// <summary>How many tickets there are of each status.</summary>
        Dictionary<string, int> GetTicketStats(int conditionalApiUserId);
        List<TicketDto> GetAllTickets(TicketSearchDto input, int conditionalApiUserId, out int totalCount);
        TicketDto GetTicketDetail(int ticketId, int conditionalApiUserId);
        bool DeleteTicket(int ticketId, int conditionalApiUserId);
        TicketDto AddTicket(TicketDto input, int apiUserId);
        /// <summary>The ticket as changed, or null when there is no such ticket for the user.</summary>
        TicketDto UpdateTicket(TicketDto input, int conditionalApiUserId);
        /// <summary>The reply as added, or null when there is no such ticket for the user.</summary>
        TicketResponseDto ReplyTicket(int ticketId, TicketResponseDto input, int apiUserId, int conditionalApiUserId);
        List<TicketResponseDto> GetTicketReplies(int ticketId, int conditionalApiUserId);
        CategoryDto AddCategory(CategoryDto input);
        bool DeleteCategory(int categoryId);
        List<CategoryDto> GetAllCategories();
        CategoryDto GetCategoryDetail(int categoryId);
        CategoryDto UpdateCategory(CategoryDto input);
        AttachmentsDto AddAttachment(AttachmentsDto input, int conditionalApiUserId);
        List<AttachmentsDto> GetAllAttachments(int ticketId, int conditionalApiUserId);
        AttachmentsDto GetAttachmentDetail(int ticketId, int attachmentId, int conditionalApiUserId);
    }
}
