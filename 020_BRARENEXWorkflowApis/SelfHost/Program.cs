using System;
using System.IO;
using System.Threading;
using System.Web.Http.SelfHost;

namespace BRARENEX.Workflow.Apis.SelfHost
{
    /// <summary>
    /// Serves the site at the address given (default http://127.0.0.1:9000/) the way its ASP.NET
    /// host would: in an application domain whose base is the site's bin folder and whose
    /// configuration is the site's web.config, configured by WebApiConfig.Register.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : "http://127.0.0.1:9000/";
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var setup = new AppDomainSetup
            {
                ApplicationBase = bin,
                ConfigurationFile = Path.GetFullPath(Path.Combine(bin, "..", "web.config"))
            };
            var site = AppDomain.CreateDomain("BRARENEX.Workflow.Apis", null, setup);
            var host = (SiteHost)site.CreateInstanceAndUnwrap(typeof(SiteHost).Assembly.FullName, typeof(SiteHost).FullName);
            host.Start(address);
            Console.WriteLine("Serving " + address + " (Ctrl+C stops)");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            host.Stop();
            return 0;
        }
    }

    /// <summary>
    /// The self-hosted server inside the site's application domain.
    /// </summary>
    public class SiteHost : MarshalByRefObject
    {
        private HttpSelfHostServer _server;

        public void Start(string address)
        {
            var config = new HttpSelfHostConfiguration(address);
            WebApiConfig.Register(config);
            _server = new HttpSelfHostServer(config);
            _server.OpenAsync().Wait();
        }

        public void Stop() => _server?.CloseAsync().Wait();
    }
}
