/*
 * Each test gets a fresh in-memory site from the Site base class, makes users and tokens directly
 * in its Backend, sends raw requests through Send and checks the status code, sometimes also the
 * body text. Changes a test makes to Backend, such as revoking a token or shortening the token
 * lifetime, are made only after that test's own setup.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using Xunit;

namespace WorkflowApis.Tests
{
    public sealed class SiteTests : Site
    {
        [Fact]
        public async Task ValidateRightsRefusesRequestsWithoutAValidToken()
        {
            // The first request carries no Authorization header and the second a bearer token the
            // backend never issued; both must stop at 401 before the action runs.
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", "unknown")).StatusCode);

            var revoked = Token();
            Backend.RevokeToken(revoked);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", revoked)).StatusCode);

            // With a lifetime of minus one second, the token made by Token() on the next line is
            // refused. Token() runs after this assignment because it is an argument of that call.
            Backend.TokenLifetime = TimeSpan.FromSeconds(-1);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", Token())).StatusCode);
        }

        [Fact]
        public async Task ValidateRightsRefusesAUserInDefault()
        {
            // The token itself is valid, so the refusal is 402 rather than 401 and depends only on
            // the user's IsDefaulter flag.
            Assert.Equal(HttpStatusCode.PaymentRequired, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", Token(defaulter: true))).StatusCode);
        }

        [Fact]
        public async Task CustomErrorAnswersWithTheStatusAsked()
        {
            var token = Token();
            // The code is taken either as a status name ("NotFound") or as a number ("403"). Text
            // that is neither, such as "teapot", gives 400.
            Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Get, "error/custom-error?code=NotFound", token)).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, (await Send(HttpMethod.Get, "error/custom-error?code=403", token)).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Get, "error/custom-error?code=teapot", token)).StatusCode);
        }

        [Fact]
        public async Task ValidateModelRefusesAnInvalidModel()
        {
            // The body lacks Password, so the 400 answer has to name that field.
            var response = await Send(HttpMethod.Post, "auth-tokens", json: "{\"UserName\":\"someone\"}");
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("Password", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task LoggingRefusesALogFileNameThatIsNoBareName()
        {
            // "%20" decodes to a single space in that path segment, which must be refused with 400
            // and the logging message.
            var response = await Send(HttpMethod.Get, "debug-logs/%20/logfile", Token());
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("logging values could not be read", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task IoListsFilesAndFoldersWithoutTheBackend()
        {
            // No server record has been added to Backend, yet ServerId=1 still answers 200.
            Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Get, "io?ServerId=1", Token())).StatusCode);
        }

        [Fact]
        public async Task RouteConstraintMinOneRefusesZero()
        {
            var token = Token();
            var body = "{\"Host\":\"127.0.0.1\",\"Port\":1}";
            // With id 0 no route matches, because of the min(1) constraint, so the answer is 404.
            // With the id of an existing server the route matches and the action itself answers
            // 400.
            Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Put, "io/ftp/0/Connect", token, body)).StatusCode);
            var server = Backend.Servers.Add(new ServerRecord { SystemName = "proxy" });
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Put, $"io/ftp/{server.Id}/Connect", token, body)).StatusCode);
        }
    }
}
