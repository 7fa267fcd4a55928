namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public static partial class ProviderTypeEnum
    {
        public static object Aws { get; set; }
    }
}
