namespace BRARENEX.DAL.Models
{
    public static partial class ValidationResult
    {
        public static BRARENEX.Workflow.Apis.Models.Results.Passed Passed { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.Failed Failed { get; set; }
    }
}
