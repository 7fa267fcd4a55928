namespace BRARENEX.Workflow.Apis.Models
{
    public partial class Logger
    {
        public Logger(object file) { }
        public void Log(string arg0, object general, object none) { throw new System.NotImplementedException(); }
    }
}
