namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public static partial class ActionContext
    {
    }
}
