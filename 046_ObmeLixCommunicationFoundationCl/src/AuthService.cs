/*
 * Client-side proxy for the authentication contract. Each method forwards its arguments unchanged
 * to the WCF channel that ClientBase builds from the binding and endpoint given to the
 * constructor, and returns the remote result.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using ObmeLix.CommunicationFoundation.Contract;

namespace ObmeLix.CommunicationFoundation.Client
{
    public class AuthService : ClientBase<IAuthService>, IAuthService
    {
        public AuthService(Binding binding, EndpointAddress remoteAddress): base(binding, remoteAddress)
        { }

        #region IAuthService 成员

        public string GetEquivUser(string arcHost, string hostname, string hostAddr, string userName)
        {
            return Channel.GetEquivUser(arcHost, hostname, hostAddr, userName);
        }

        public bool IsValidate(string arcHost, string userName, byte[] pwd)
        {
 	        // The password is passed as raw bytes; this proxy does no encoding or hashing of its
 	        // own.
 	        return Channel.IsValidate(arcHost, userName, pwd);
        }

        public string GetPublicKey()
        {
            return Channel.GetPublicKey();
        }

        #endregion
    }
}
