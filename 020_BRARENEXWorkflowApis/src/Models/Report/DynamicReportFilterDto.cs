namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class DynamicReportFilterDto
    {
        public int Id { get; set; }
        public int ReportId { get; set; }
        /// <summary>The column of the report's rows the filter compares.</summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string Column { get; set; }
        /// <summary>One of the column's operations ("=", "!=", "contains", ">", "<").</summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string Operator { get; set; }
        public string Value { get; set; }
    }
}
