namespace BRARENEX.Workflow.Apis.Common.Constants
{
    /// <summary>
    /// Access types a permission is checked for.
    /// </summary>
    public static class AccessTypeConstants
    {
        public const string VmCreate = "VmCreate";
    }
}
