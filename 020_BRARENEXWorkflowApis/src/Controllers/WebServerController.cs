using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Formatting;

using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Models.WebServer;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The central component of Web Server API.
    /// It controls the processes related to the following features:
    /// Websites, IP Addresses, Name-based Hostings.
    /// </summary>
    [RoutePrefix("web-server")]
    [ValidateRights]
    public class WebServerController : BaseController
    {
        #region Fields

        /// <summary>
        /// These are set once in the constructor and never reassigned, so they should be injected
        /// by the container (Autofac) per controller instance.
        /// </summary>
        private readonly IWebServerTransaction _webServerTransaction;

        private readonly IServersTransaction _serversTransaction;

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Constructs a WebServerController instance.
        /// </summary>
        public WebServerController
        (
            IWebServerTransaction webServerTransaction,
            IServersTransaction serversTransaction
        )
        {
            _webServerTransaction = webServerTransaction;
            _serversTransaction = serversTransaction;
        }

        #endregion

        /// <summary>
        /// Retrieves all the created websites to display in all kinds of list.
        /// </summary>
        /// <param name="serverId">
        /// ID of the web server.
        /// </param>
        /// <returns>
        /// Returns record set for the list.
        /// </returns>
        [Route("{serverId:int:min(1)}/websites", Name = "GetAllWebsites")]
        [HttpGet]
        public HttpResponseMessage GetAllWebsites(int serverId)
        {
            return ProcessResponse(_webServerTransaction.GetAllWebsites(serverId));
        }

        /// <summary>
        /// Gets available IP addresses.
        /// </summary>
        /// <returns>
        /// Returns record set for the list.
        /// </returns>
        [Route("IPs", Name = "GetServerIps")]
        [HttpGet]
        public HttpResponseMessage GetServerIps(
            [FromUri] ServerIpDto serverIpDto)
        {
            // Binds the DTO from the query string rather than the body, so a GET request with no
            // body can still carry the filter values.
            return ProcessResponse(_webServerTransaction.GetServerIps(serverIpDto ?? new ServerIpDto()));
        }

        /// <summary>
        /// Gets websites installed on the web server.
        /// </summary>
        /// <returns>
        /// Returns record set for the list.
        /// </returns>
        [Route("websites", Name = "GetServerWebsites")]
        [HttpGet]
        public HttpResponseMessage GetServerWebsites(
            [FromUri] ServerWebsiteDto serverWebsiteDto)
        {
            return ProcessResponse(_webServerTransaction.GetServerWebsites(serverWebsiteDto ?? new ServerWebsiteDto()));
        }

        /// <summary>
        /// This has no leading ID segment and its literal path differs from the others, so it does
        /// not clash with the "{serverId}/websites" route.
        /// </summary>
        [Route("domain-controllers", Name = "GetDomainControllers")]
        [HttpGet]
        public HttpResponseMessage GetDomainControllers(
            [FromUri] DomainControllerDto serverWebsiteDto)
        {
            return ProcessResponse(_webServerTransaction.GetDomainControllers(serverWebsiteDto ?? new DomainControllerDto()));
        }

        /// <summary>
        /// Gets free name-based ip addresses for the given server role.
        /// </summary>
        [Route("{serverRoleId:int:min(1)}/namebased-ips", Name = "GetNamebasedIps")]
        [HttpGet]
        public HttpResponseMessage GetNamebasedIps(int serverRoleId)
        {
            return ProcessResponse(_webServerTransaction.GetFreeIps(serverRoleId, true));
        }

        /// <summary>
        /// Gets free ip addresses for the given server role.
        /// </summary>
        [Route("{serverRoleId:int:min(1)}/freeips", Name = "GetFreeIps")]
        [HttpGet]
        public HttpResponseMessage GetFreeIps(int serverRoleId)
        {
            return ProcessResponse(_webServerTransaction.GetFreeIps(serverRoleId, false));
        }
    }
}
