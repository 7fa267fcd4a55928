namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class HcRsServerOperation
    {
        public object ServerDelete { get; set; }
        public object ServerStart { get; set; }
        public object ServerRestart { get; set; }
        public object ServerShutdown { get; set; }
    }
}
