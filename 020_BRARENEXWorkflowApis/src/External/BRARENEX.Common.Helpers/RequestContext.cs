namespace BRARENEX.Common.Helpers
{
    public static partial class RequestContext
    {
    }
}
