using System;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    /// <summary>
    /// Lets a user whose account is in default (unpaid) still call the action it marks;
    /// ValidateRights refuses such a user everywhere else.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class AllowDefaulterAttribute : Attribute
    {
    }
}
