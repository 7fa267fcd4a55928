namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class EndpointExecutionCommand
    {
        public EndpointExecutionCommand(BRARENEX.Common.Provisioning.Dtos.Commands.SessionFactory sessionFactory, object id, object apiUserId, object arg3, object arg4, object arg5, object defaultTimeoutInMinute) { }
    }
}
