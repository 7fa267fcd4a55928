// Stand-in for the control panel's backend (see InMemoryBackend.cs): its calls to the provisioning
// endpoints (067's contracts) that make what the panel sells on the servers: DNS zones, FTP
// accounts, databases. They are reached at the site's setting "ProvisioningUrl" plus the service's
// name (the endpoints stand-in serves them there), with the sync forms of the contracts.
using System;
using System.Configuration;
using System.ServiceModel;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend
    {
        /// <summary>Calls the endpoint of the contract (e.g. "DnsServerService"); a failed call is an InvalidOperationException with the endpoint's message.</summary>
        private static T Provision<TChannel, T>(string service, Func<TChannel, T> call)
        {
            var baseUrl = (ConfigurationManager.AppSettings["ProvisioningUrl"] ?? "http://127.0.0.1:8733/").TrimEnd('/');
            var factory = new ChannelFactory<TChannel>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(baseUrl + "/" + service));
            try
            {
                return call(factory.CreateChannel());
            }
            catch (CommunicationException ex)
            {
                throw new InvalidOperationException($"The {service} endpoint failed: {ex.Message}", ex);
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
