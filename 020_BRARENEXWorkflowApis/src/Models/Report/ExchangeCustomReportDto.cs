namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class ExchangeCustomReportDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string ReportName { get; set; }
        /// <summary>What the report ranks the mailboxes by ("SizeMb" or "ItemCount").</summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string ReportCommand { get; set; }
        public int ServerRoleId { get; set; }
        /// <summary>How many mailboxes the report lists (0: all).</summary>
        public int Top { get; set; }
        public string Recipients { get; set; }
        public int OwnerId { get; set; }
    }
}
