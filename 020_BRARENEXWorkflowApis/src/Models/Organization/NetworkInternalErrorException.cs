namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class NetworkInternalErrorException : System.Exception
    {
        public NetworkInternalErrorException(string arg0) { }
    }
}
