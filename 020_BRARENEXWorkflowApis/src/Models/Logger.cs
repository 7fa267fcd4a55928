namespace BRARENEX.Workflow.Apis.Models
{
    public partial class Logger
    {
        public Logger(object file) { }
        public void Log(string arg0, BRARENEX.Workflow.Apis.Models.Category general, BRARENEX.Workflow.Apis.Models.Priority none) { throw new System.NotImplementedException(); }
    }
}
