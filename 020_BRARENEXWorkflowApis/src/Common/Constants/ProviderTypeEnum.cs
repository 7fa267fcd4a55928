namespace BRARENEX.Workflow.Apis.Common.Constants
{
    /// <summary>
    /// Kinds of provider (a provider record's ProviderType).
    /// </summary>
    public enum ProviderTypeEnum
    {
        Aws = 1,
        Azure = 2
    }
}
