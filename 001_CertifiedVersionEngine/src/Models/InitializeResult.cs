/*
 * Reports how start-up went. Code gives the overall severity and Detail names the cause: an engine
 * exception, an invalid input value, or a default or remote policy that cannot be loaded or has a
 * bad signature or bad JSON, and proxy or cloud service access problems.
 */
namespace CertifiedVersionEngine.Models
{
    public class InitializeResult
    {
        public enum ResultCode { OK, Warning, Error }
        public enum ResultDetail
        {
            None,
            EngineException,
            ProductIdInvalid,
            LicenseModelInvalid,
            LicenseTypeInvalid,
            ProductVersionInvalid,
            DefaultPolicyPathInvalid,
            DefaultPolicyCannotBeLoaded,
            DefaultPolicySignatureInvalid,
            DefaultPolicyJsonInvalid,
            ProxyConfigIssues,
            CloudServiceNotAccessible,
            RemotePolicyCannotBeLoaded,
            RemotePolicySIgnatureInvalid,
            RemotePolicyJsonInvalid
        }

        public ResultCode Code { get; set; }

        public ResultDetail Detail { get; set; }
    }
}
