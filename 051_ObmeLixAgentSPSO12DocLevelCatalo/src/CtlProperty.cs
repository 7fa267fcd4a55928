/*
 * Empty HybridDictionary subclass used as the property bag that providers return.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System.Collections.Specialized;

    public class CtlProperty : HybridDictionary
    {
    }
}
