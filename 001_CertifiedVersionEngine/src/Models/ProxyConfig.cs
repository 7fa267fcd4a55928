/*
 * Holds proxy settings as a URL plus separate protocol, host and port fields.
 */
namespace CertifiedVersionEngine.Models
{
    public class ProxyConfig
    {
        public string Url { get; set; }
        public string Protocol { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
    }
}
