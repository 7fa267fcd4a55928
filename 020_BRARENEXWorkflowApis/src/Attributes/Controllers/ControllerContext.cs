namespace BRARENEX.Workflow.Apis.Attributes.Controllers
{
    public static partial class ControllerContext
    {
    }
}
