/*
 * Each WCF session gets its own service instance with a new RSA key pair. A client fetches the
 * public key through GetPublicKey and encrypts the password bytes with it. IsValidate decrypts
 * those bytes, decodes them as UTF-16 and passes the text to Auth.IsValidate. GetEquivUser passes
 * its arguments straight through.
 */
using System.Text;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.PInvoke.Auth;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel;
using System.Security.Cryptography;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// PerSession means the key pair lasts only as long as the session, so a password must be
    /// encrypted with the key fetched in the same session.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AuthServiceImpl : IAuthService
    {
        private RSACryptoServiceProvider rsa;
        private string publicKey;

        public AuthServiceImpl()
        {
            rsa = new RSACryptoServiceProvider();

            // Passing false exports only the public parameters, so the private key never leaves
            // this instance.
            publicKey = rsa.ToXmlString(false);
        }

        #region IAuthService Members

        string IAuthService.GetEquivUser(string arcHost, string hostname, string hostAddr, string userName)
        {
            return Auth.GetEquivUser(arcHost, hostname, hostAddr, userName);
        }

        bool IAuthService.IsValidate(string arcHost, string userName, byte[] password)
        {
            // Passing false selects PKCS#1 v1.5 padding rather than OAEP. The client must use the
            // same padding and must have encoded the password with Encoding.Unicode before
            // encrypting.
            byte[] decryptBytes = rsa.Decrypt(password, false);

            return Auth.IsValidate(arcHost, userName, System.Text.Encoding.Unicode.GetString(decryptBytes));
        }

        #endregion

        #region IAuthService Members


        string IAuthService.GetPublicKey()
        {
            return publicKey;
        }

        #endregion
    }
}
