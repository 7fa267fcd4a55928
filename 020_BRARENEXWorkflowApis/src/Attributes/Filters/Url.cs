namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public static partial class Url
    {
    }
}
