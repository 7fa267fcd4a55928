/*
 * Downloads files over HTTP and reports whether each request succeeded or failed to a status
 * monitor. ApiClientHttpHandler is an HttpClientHandler that takes its proxy from
 * IProxySettingsManager when it is constructed. ApiClient asks the factory for a named client on
 * each send. DownloadAsync builds a GET request and sends it through SendAndReceiveAsync, which
 * signals ServiceOk or ServiceError. It then streams the response body into a local file.
 */
using CertifiedVersionEngine.Credentials;
using System;
using System.Net.Http;

namespace CertifiedVersionEngine.APIClient
{
    public class ApiClientHttpHandler : HttpClientHandler
    {
        public ApiClientHttpHandler(IProxySettingsManager proxySettingsManager)
        {
            var webProxy = proxySettingsManager.GetProxy();
            // A null proxy leaves the handler's default proxy setting untouched.
            if (webProxy != null)
            {
                this.Proxy = webProxy;
            }
        }
    }

    public class ApiClient : IApiClient
    {
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IServiceStatusMonitor _serviceStatusReporter;
        /// <summary>
        /// Each access asks the factory for a client; the client is not cached in a field.
        /// </summary>
        private HttpClient HttpClient => _httpClientFactory.CreateClient("apiClient");

        public ApiClient(IHttpClientFactory httpClientFactory, IServiceStatusMonitor serviceStatusReporter)
        {
            _httpClientFactory = httpClientFactory;
            _serviceStatusReporter = serviceStatusReporter;
        }

        internal async System.Threading.Tasks.Task<HttpResponseMessage> SendAndReceiveAsync(HttpRequestMessage request)
        {
            try
            {
                // ResponseHeadersRead returns once the headers arrive, so DownloadAsync can stream
                // the body to disk without buffering all of it.
                var response = await HttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
                // A non-success status throws here, and the catch below reports it as a service
                // error.
                response.EnsureSuccessStatusCode();
                _serviceStatusReporter.ServiceOk();
                return response;
            }
            catch (Exception ex)
            {
                Serilog.Log.Debug(ex.Message);
                _serviceStatusReporter.ServiceError();
                // The exception is rethrown after logging and reporting, so callers still see the
                // failure.
                throw;
            }
        }
        public async System.Threading.Tasks.Task DownloadAsync(string query, string downloadFileName,
            System.Threading.CancellationToken stoppingToken = default)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, query))
            {
                request.Headers.Add("Accept", "application/vnd.ms-cab-compressed");

                using var response = await SendAndReceiveAsync(request);
                using var contentStream = await response.Content.ReadAsStreamAsync(stoppingToken);
                try
                {
                    // FileMode.Create truncates any existing file with this name before the body
                    // is copied in.
                    using var fileStream = System.IO.File.Open(downloadFileName, System.IO.FileMode.Create);
                    await contentStream.CopyToAsync(fileStream, stoppingToken);
                }
                catch (Exception ex)
                {
                    Serilog.Log.Debug(ex.Message);
                    throw;
                }
            }
        }
    }
}
