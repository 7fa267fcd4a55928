/*
 * Supplies the web proxy that outgoing HTTP requests should route through.
 */
using System.Net;

namespace CertifiedVersionEngine.APIClient
{
    public interface IProxySettingsManager
    {
        IWebProxy GetProxy();
    }
}
