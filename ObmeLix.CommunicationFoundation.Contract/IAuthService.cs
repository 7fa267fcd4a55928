using System.ServiceModel;

namespace ObmeLix.CommunicationFoundation.Contract
{
    /// <summary>
    /// Sign-in checks: the password travels encrypted with the key GetPublicKey hands out.
    /// </summary>
    [ServiceContract]
    public interface IAuthService
    {
        [OperationContract]
        string GetEquivUser(string arcHost, string hostname, string hostAddr, string userName);

        [OperationContract]
        bool IsValidate(string arcHost, string userName, byte[] pwd);

        [OperationContract]
        string GetPublicKey();
    }
}
