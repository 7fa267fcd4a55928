namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ServerRoles
    {
        public static BRARENEX.Workflow.Apis.Models.Results.MailVirtual MailVirtual { get; set; }
    }
}
