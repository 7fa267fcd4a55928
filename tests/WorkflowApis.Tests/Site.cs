using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis;
using BRARENEX.Workflow.Apis.Models.Authentication;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

// The site keeps the container it was last configured with for its static helpers: one site at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorkflowApis.Tests
{
    /// <summary>
    /// The site as its start configures it (WebApiConfig.Register, the container scanning the bin
    /// folder), served in memory, with the backend stand-in the container found.
    /// </summary>
    public abstract class Site : IDisposable
    {
        private readonly HttpServer _server;
        private readonly HttpClient _client;
        protected readonly InMemoryBackend Backend;

        protected Site()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            _server = new HttpServer(config);
            _client = new HttpClient(_server) { BaseAddress = new Uri("http://localhost/") };
            Backend = (InMemoryBackend)config.DependencyResolver.GetService(typeof(ITokenTransaction));
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }

        /// <summary>A token of a new user (an administrator unless another role is given).</summary>
        protected string Token(bool defaulter = false, int role = DefaultRoleNames.Administrator, int? parentId = null)
        {
            var name = "user" + Guid.NewGuid().ToString("N");
            Backend.Users.Add(new UserRecord { UserName = name, Password = "secret", RoleId = role, IsDefaulter = defaulter, ParentId = parentId });
            return Backend.GenerateToken(new AuthenticationDto { UserName = name, Password = "secret" }).Token;
        }

        protected int UserOf(string token) => Backend.GetTokenDetails(token).ApiUserId;

        /// <summary>A token of the administrator of the backend's data file (backend-data.json), signed in as a user does.</summary>
        protected async Task<string> SeededAdministrator() =>
            (string)(await Call(HttpMethod.Post, "auth-tokens", null, new { UserName = "admin", Password = "admin" }))["Token"];

        protected async Task<HttpResponseMessage> Send(HttpMethod method, string path, string token = null, string json = null)
        {
            var request = new HttpRequestMessage(method, path);
            if (token != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return await _client.SendAsync(request);
        }

        /// <summary>Sends the body as JSON, checks the answer's status and reads its JSON.</summary>
        protected async Task<JToken> Call(HttpMethod method, string path, string token, object body = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            var response = await Send(method, path, token, body == null ? null : JsonConvert.SerializeObject(body));
            var text = response.Content == null ? "" : await response.Content.ReadAsStringAsync();
            Assert.True(status == response.StatusCode, $"{method} {path}: {(int)response.StatusCode} {text}");
            return text.Length == 0 ? null : JToken.Parse(text);
        }
    }
}
