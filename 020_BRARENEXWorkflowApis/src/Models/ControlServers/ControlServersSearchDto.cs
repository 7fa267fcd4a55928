namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ControlServersSearchDto
    {
        public object Skip { get; set; }
        public object Take { get; set; }
        public object Search { get; set; }
        public object SortBy { get; set; }
        public object SortDescending { get; set; }
    }
}
