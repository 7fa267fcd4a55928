/*
 * Sends a JSON body to a path under the configured endpoint and returns either the raw response or
 * its deserialized body. The constructor fixes the method and path, InvokeApi makes one blocking
 * call, and Dispose releases the HTTP client.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace BRARENEX.Workflow.Amazon
{
    /// <summary>
    /// A call of the mailbox provisioning API (appSetting "ExchangeApiEndpoint"): sends the input as
    /// JSON with the given method and reads the answer back.
    /// </summary>
    public partial class ApiRequest : IDisposable
    {
        /// <summary>
        /// Each ApiRequest owns its own client and releases it in Dispose.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();
        private readonly HttpMethod _method;
        private readonly string _path;

        public ApiRequest(HttpMethod method, ExgBulkMailboxesDto input)
        {
            _method = method;
            // A relative path, resolved against the "ExchangeApiEndpoint" setting in InvokeApi.
            _path = "bulk-mailboxes";
        }

        public ApiRequest(HttpMethod method, ExgEditBulkMailboxDto input, int organizationId)
        {
            _method = method;
            // For example, organization 42 gives the path "bulk-mailboxes/42".
            _path = "bulk-mailboxes/" + organizationId;
        }

        public TResult InvokeApi<TInput, TResult>(TInput input, out HttpResponseMessage response)
        {
            // Relative resolution keeps the setting's path only up to its last slash, so a setting
            // without a trailing slash loses its last segment.
            var request = new HttpRequestMessage(_method, new Uri(new Uri(ConfigurationManager.AppSettings["ExchangeApiEndpoint"]), _path))
            {
                Content = new StringContent(JsonConvert.SerializeObject(input), Encoding.UTF8, "application/json")
            };
            // Blocks until the send completes; the out parameter hands the response to the caller
            // whatever its status.
            response = _client.SendAsync(request).Result;
            // When HttpResponseMessage is asked for, the body is left unread and the response
            // itself returned.
            if (typeof(TResult) == typeof(HttpResponseMessage))
                return (TResult)(object)response;
            // Otherwise the body is read and deserialized as TResult, whatever the status code.
            return JsonConvert.DeserializeObject<TResult>(response.Content.ReadAsStringAsync().Result);
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
