using CertifiedVersionEngine.DataModel.HttpApi;
using System.Collections.Generic;

namespace CertifiedVersionEngine.PolicyHandler
{
    /// <summary>
    /// Interface for loading product policies
    /// </summary>
    public interface IPolicyDataStore
    {
        /// <summary>
        /// Returns loaded product policies
        /// </summary>
        public List<Policy> GetPolicies();
        /// <summary>
        /// Adds one policy to the loaded set.
        /// </summary>
        public void AddPolicy(Policy policy);
    }
}
