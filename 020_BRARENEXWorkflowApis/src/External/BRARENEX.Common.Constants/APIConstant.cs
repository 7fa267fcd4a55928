namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Keys of the provisioning API calls.
    /// </summary>
    public static class APIConstant
    {
        public const string CloseOrganization = "CloseOrganization";
    }
}
