namespace BRARENEX.Workflow.Apis.Helpers
{
    public partial class SessionFactory
    {
        public static BRARENEX.Common.Provisioning.Dtos.Commands.agentEntities GetCurrentSession() { throw new System.NotImplementedException(); }
    }
}
