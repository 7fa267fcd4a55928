/*
 * Checks that WebBug.Initialize fetches the manifest from the ManifestUrl setting, sends a user
 * hash in the query string, and appends that same hash to each tab and ticker link it reads. The
 * test serves one fixed manifest from an HttpListener on a free loopback port and saves the
 * setting to point there. It then compares the received query with the links WebBug exposes.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace VmApp.Tests
{
    public class WebBugTests
    {
        /// <summary>
        /// The manifest comes from the address in the ManifestUrl setting, here a listener on
        /// 127.0.0.1; its tabs and ticker links get the user hash the request carried.
        /// </summary>
        [Fact]
        public void ManifestFillsTabsAndTickerWithTheUserHash()
        {
            // Binding a TcpListener to port 0 lets the OS pick a free port. The port is read and
            // the listener stopped so that HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string query = null;
            var server = new Thread(() =>
            {
                // The thread serves exactly one request and keeps its query string for the
                // assertions.
                var context = listener.GetContext();
                query = context.Request.Url.Query;
                var body = Encoding.UTF8.GetBytes("<freetool><tabs><tab title='News' url='http://127.0.0.1/news?userhash=' /></tabs>"
                    + "<ticker><tickerItem text='Version 2 is out' url='http://127.0.0.1/v2?userhash=' /></ticker></freetool>");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            server.Start();

            var settings = new Properties.AppSettings();
            settings.ManifestUrl = "http://127.0.0.1:" + port + "/getManifest.aspx?userhash=";
            // The setting is saved so that Initialize, which reads it, sees this address.
            settings.Save();

            Assert.True(WebBug.Initialize());
            // Join ensures the server thread has assigned query before the test reads it.
            server.Join();
            listener.Stop();
            // The query is the prefix followed by the hash, so stripping the prefix leaves the
            // 32-character hash that both links must end with.
            var hash = query.Substring("?userhash=".Length);
            Assert.Equal(32, hash.Length);
            Assert.Equal("http://127.0.0.1/news?userhash=" + hash, WebBug.TabItems["News"]);
            Assert.Equal("http://127.0.0.1/v2?userhash=" + hash, WebBug.TickerItems["Version 2 is out"]);
        }
    }
}
