namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Names the controllers share.
    /// </summary>
    public static class Constants
    {
        public const string WwwSubDomain = "www";
    }
}
