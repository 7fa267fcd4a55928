/*
 * Serializes a catalog node with an extra argument; nodes obtain it from their parent.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using ObmeLix.Agent.SPSO12;

    public interface ISerializerProvider
    {
        void Serialize(CtlObject ctlObject, object arg);

    }
}
