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
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// The site as its start configures it (WebApiConfig.Register, the container scanning the bin
    /// folder), served in memory, with the backend stand-in the container found.
    /// </summary>
    public sealed class SiteTests : IDisposable
    {
        private readonly HttpServer _server;
        private readonly HttpClient _client;
        private readonly InMemoryBackend _backend;

        public SiteTests()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            _server = new HttpServer(config);
            _client = new HttpClient(_server) { BaseAddress = new Uri("http://localhost/") };
            _backend = (InMemoryBackend)config.DependencyResolver.GetService(typeof(ITokenTransaction));
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }

        private string Token(bool defaulter = false)
        {
            var name = "user" + Guid.NewGuid().ToString("N");
            _backend.Users.Add(new UserRecord { UserName = name, Password = "secret", RoleId = DefaultRoleNames.Administrator, IsDefaulter = defaulter });
            return _backend.GenerateToken(new AuthenticationDto { UserName = name, Password = "secret" }).Token;
        }

        private async Task<HttpResponseMessage> Send(HttpMethod method, string path, string token = null, string json = null)
        {
            var request = new HttpRequestMessage(method, path);
            if (token != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return await _client.SendAsync(request);
        }

        [Fact]
        public async Task ValidateRightsRefusesRequestsWithoutAValidToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", "unknown")).StatusCode);

            var revoked = Token();
            _backend.RevokeToken(revoked);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", revoked)).StatusCode);

            _backend.TokenLifetime = TimeSpan.FromSeconds(-1);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", Token())).StatusCode);
        }

        [Fact]
        public async Task ValidateRightsRefusesAUserInDefault()
        {
            Assert.Equal(HttpStatusCode.PaymentRequired, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", Token(defaulter: true))).StatusCode);
        }

        [Fact]
        public async Task CustomErrorAnswersWithTheStatusAsked()
        {
            var token = Token();
            Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", token)).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, (await Send(HttpMethod.Get, "error/custom-error?code=403", token)).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Get, "error/custom-error?code=teapot", token)).StatusCode);
        }

        [Fact]
        public async Task ValidateModelRefusesAnInvalidModel()
        {
            var response = await Send(HttpMethod.Post, "auth-tokens", json: "{\"UserName\":\"someone\"}");
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("Password", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task LoggingRefusesALogFileNameThatIsNoBareName()
        {
            var response = await Send(HttpMethod.Get, "debug-logs/%20/logfile", Token());
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("logging values could not be read", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task IoListsFilesAndFoldersWithoutTheBackend()
        {
            Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Get, "io?ServerId=1", Token())).StatusCode);
        }

        [Fact]
        public async Task RouteConstraintMinOneRefusesZero()
        {
            var token = Token();
            var body = "{\"Host\":\"127.0.0.1\",\"Port\":1}";
            Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Put, "io/ftp/0/Connect", token, body)).StatusCode);
            var server = _backend.Servers.Add(new ServerRecord { SystemName = "proxy" });
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Put, $"io/ftp/{server.Id}/Connect", token, body)).StatusCode);
        }
    }
}
