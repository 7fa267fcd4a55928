namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AppIdAndAppTypeResult
    {
        public object AppType { get; set; }
        public object GetRootAppType { get; set; }
        public object AppId { get; set; }
    }
}
