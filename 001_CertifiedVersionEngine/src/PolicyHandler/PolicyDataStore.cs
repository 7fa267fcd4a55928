/*
 * Keeps loaded policies in memory in the order they were added. GetPolicies hands out the live
 * list itself, so later AddPolicy calls show up in it.
 */
using System.Collections.Generic;
using CertifiedVersionEngine.DataModel.HttpApi;

namespace CertifiedVersionEngine.PolicyHandler
{
  public class PolicyDataStore : IPolicyDataStore
  {
    private readonly List<Policy> _policies;

    public PolicyDataStore()
    {
      _policies = new List<Policy>();
    }

    public List<Policy> GetPolicies()
    {
      return _policies;
    }

    public void AddPolicy(Policy policy)
    {
      _policies.Add(policy);
    }
  }
}
