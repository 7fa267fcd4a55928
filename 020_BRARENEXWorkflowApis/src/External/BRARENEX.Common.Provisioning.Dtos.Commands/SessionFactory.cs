namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class SessionFactory
    {
        public static BRARENEX.Workflow.Apis.Models.Results.CurrentSessionResult GetCurrentSession() { throw new System.NotImplementedException(); }
    }
}
