namespace BRARENEX.Workflow.Apis.Models.Ticket
{
    public partial class TicketDto
    {
    }
}
