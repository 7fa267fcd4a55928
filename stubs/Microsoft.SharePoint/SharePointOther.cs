// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll): the sandboxed-code and claims
// namespaces. The stand-in farm holds none of these objects; the agent only tests tree objects against them.
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint.UserCode
{
    public class SPUserCodeExecutionTier : SPPersistedObject { private SPUserCodeExecutionTier() : base("", null) { } }

    public class SPUserCodePopularityLoadBalancerProvider : SPPersistedObject { private SPUserCodePopularityLoadBalancerProvider() : base("", null) { } }

    public class SPResourceMeasure : SPPersistedObject { private SPResourceMeasure() : base("", null) { } }

    public class SPDefaultSolutionValidator : SPPersistedObject { private SPDefaultSolutionValidator() : base("", null) { } }
}

namespace Microsoft.SharePoint.Administration.Claims
{
    public class SPClaimProviderManager : SPPersistedObject { private SPClaimProviderManager() : base("", null) { } }
}
