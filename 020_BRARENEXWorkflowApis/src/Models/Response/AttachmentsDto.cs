namespace BRARENEX.Workflow.Apis.Models.Response
{
    /// <summary>
    /// A file attached to a ticket, its content in base 64.
    /// </summary>
    public partial class AttachmentsDto
    {
        public int AttachmentId { get; set; }
        public int TicketId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string FileName { get; set; }
        public string Content { get; set; }
    }
}
