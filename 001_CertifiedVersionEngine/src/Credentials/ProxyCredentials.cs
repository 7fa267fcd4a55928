/*
 * Reads proxy credentials from the Windows credential store through AdysTech.CredentialManager and
 * copies them into a plain ProxyCredentials object. A generic credential under the target name is
 * preferred. A Windows-type credential is tried only when no generic one exists, and null is
 * returned when neither is found.
 */
using AdysTech.CredentialManager;

namespace CertifiedVersionEngine.Credentials
{
    public class ProxyCredentials
    {
        public string TargetName { get; set; }
        public string UserName { get; set; }
        public string CredentialBlob { get; set; }
    }

    public class WindowsCredentialsHandler : ICredentialsHandler
    {
        public ProxyCredentials GetCredentials(string target)
        {
            var internetCredentials = CredentialManager.GetICredential(target, CredentialType.Generic);
            if (internetCredentials == null)
            {
                internetCredentials = CredentialManager.GetICredential(target, CredentialType.Windows);
            }

            if (internetCredentials != null)
            {
                return new ProxyCredentials()
                {
                    TargetName = internetCredentials.TargetName,
                    UserName = internetCredentials.UserName,
                    CredentialBlob = internetCredentials.CredentialBlob
                };
            }

            return null;
        }
    }
}
