namespace BRARENEX.Workflow.Apis.Common
{
    public partial class Helpers
    {
        public static BRARENEX.Workflow.Apis.Models.Results.ConstantsData Constants { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.Utility Utility { get; set; }
    }
}
