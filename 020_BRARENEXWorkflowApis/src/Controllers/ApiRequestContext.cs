/*
 * Decorates an existing Web API request context with the request message it belongs to: every
 * overridden property forwards reads and writes to the wrapped context, so setting Principal here
 * changes the inner one too, while GetResponseType reads the responseType query parameter to pick
 * XML or JSON output.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The request context of a controller, which also knows its request (RequestContext.Request)
    /// and the answer form the request asked for.
    /// </summary>
    public class ApiRequestContext : HttpRequestContext
    {
        private readonly HttpRequestContext _inner;

        public ApiRequestContext(HttpRequestContext inner, HttpRequestMessage request)
        {
            // A null inner context is replaced by an empty one, so the forwarding properties never
            // dereference null.
            _inner = inner ?? new HttpRequestContext();
            // May be null; GetResponseType then falls back to json.
            Request = request;
        }

        public HttpRequestMessage Request { get; }

        /// <summary>The "responseType" of the query string ("xml" or "json"), JSON when not given.</summary>
        public string GetResponseType() =>
            Request?.GetQueryNameValuePairs().FirstOrDefault(p => string.Equals(p.Key, "responseType", StringComparison.OrdinalIgnoreCase)).Value ?? "json";

        /// <summary>
        /// Each override below delegates both get and set to the inner context; this type keeps no
        /// copy of these values.
        /// </summary>
        public override X509Certificate2 ClientCertificate { get => _inner.ClientCertificate; set => _inner.ClientCertificate = value; }
        public override HttpConfiguration Configuration { get => _inner.Configuration; set => _inner.Configuration = value; }
        public override bool IncludeErrorDetail { get => _inner.IncludeErrorDetail; set => _inner.IncludeErrorDetail = value; }
        public override bool IsLocal { get => _inner.IsLocal; set => _inner.IsLocal = value; }
        public override IPrincipal Principal { get => _inner.Principal; set => _inner.Principal = value; }
        public override IHttpRouteData RouteData { get => _inner.RouteData; set => _inner.RouteData = value; }
        public override UrlHelper Url { get => _inner.Url; set => _inner.Url = value; }
        public override string VirtualPathRoot { get => _inner.VirtualPathRoot; set => _inner.VirtualPathRoot = value; }
    }
}
