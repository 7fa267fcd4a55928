namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public static partial class ProviderTypeEnum
    {
        public static int Aws { get; set; }
    }
}
