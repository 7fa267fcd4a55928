namespace BRARENEX.Workflow.Apis.Attributes.Controllers
{
    public static partial class Current
    {
        public static object PrincipalId { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.UserDetails UserDetails { get; set; }
    }
}
