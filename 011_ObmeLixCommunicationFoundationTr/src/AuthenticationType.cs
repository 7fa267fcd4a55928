/*
 * Names the two database authentication modes that CentralConfiguration.DBAuthType carries.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    public enum AuthenticationType
    {
        Windows,
        Mixed,
    }
}
