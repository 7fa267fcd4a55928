namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class Permissions
    {
        public static object ViewMailDomains { get; set; }
    }
}
