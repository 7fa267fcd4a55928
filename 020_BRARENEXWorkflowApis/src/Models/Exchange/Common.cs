namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public static partial class Common
    {
    }
}
