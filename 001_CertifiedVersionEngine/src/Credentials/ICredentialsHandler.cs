/*
 * Looks up stored proxy credentials by target name, returning null when none exist.
 */
namespace CertifiedVersionEngine.Credentials
{
    public interface ICredentialsHandler
    {
        ProxyCredentials GetCredentials(string target);
    }

}
