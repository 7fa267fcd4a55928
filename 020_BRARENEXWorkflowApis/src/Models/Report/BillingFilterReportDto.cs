namespace BRARENEX.Workflow.Apis.Models.Report
{
    /// <summary>
    /// A billing report search kept under a name, in a group of such filters.
    /// </summary>
    public partial class BillingFilterReportDto : BillingReportSearchDto
    {
        public int Id { get; set; }
        public int BillingReportGroupId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }
    }
}
