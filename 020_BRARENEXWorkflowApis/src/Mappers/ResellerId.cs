namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ResellerId
    {
    }
}
