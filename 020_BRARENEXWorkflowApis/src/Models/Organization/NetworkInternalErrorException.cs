namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class NetworkInternalErrorException
    {
        public NetworkInternalErrorException(string arg0) { }
    }
}
