namespace CertifiedVersionEngine.PolicyHandler
{
    /// <summary>
    /// Interface for Product Policies client
    /// </summary>
    public interface IProductPolicyClient
    {
        /// <summary>
        /// Load or prepare loading policies from product policies endpoint
        /// </summary>
        public void LoadPolicies(bool internetAccessRestricted, string defaultPolicyCabFilePath,
            string userFilesDirectoryPath, string productId, string productVersion
            );
    }
}
