using BRARENEX.Common.Provisioning.Dtos.Commands;

namespace BRARENEX.Workflow.Apis.Helpers
{
    /// <summary>
    /// Opens sessions (the provisioning agent database, connection "agentEntities").
    /// </summary>
    public class SessionFactory
    {
        public static agentEntities GetCurrentSession() => new agentEntities();
    }
}
