/*
 * Exposes SharePoint server endpoints that hand request data to the SharePoint transaction and
 * wrap each result in an HTTP 200 response built by the base controller's HttpStatus. The POST
 * actions take connection settings in the request body, while the GET actions take a server role
 * id from the route; web templates are further narrowed by a locale id.
 */
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.SharePointServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;


namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// ValidateRights on the class applies to every action below.
    /// </summary>
    [RoutePrefix("sharepoint-server")]
    [ValidateRights]
    public class SharePointServerController : BaseController
    {
        private readonly ISharePointServerTransaction _sharePointServerTransaction;
        private readonly IServersTransaction _serversTransaction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharePointServerController(ISharePointServerTransaction sharePointServerTransaction, IServersTransaction serversTransaction)
        {
            _sharePointServerTransaction = sharePointServerTransaction;
            _serversTransaction = serversTransaction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Route("connect", Name = "CheckSharePointServerConnectivity")]
        [HttpPost]
        public HttpResponseMessage CheckConnection(SharePointSettingsDto sharePointSettings)
        {
            // Whatever CheckConnection returns is discarded, so this action answers with the same
            // fixed 200 "Success" status body either way.
            _sharePointServerTransaction.CheckConnection(sharePointSettings);
            return HttpStatus(HttpStatusCode.OK, CreateStatus(200, "Success", ""));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [HttpPost]
        [Route("web-applications", Name = "GetSharePointWebApplications")]
        public HttpResponseMessage GetSharePointWebApplications(SharePointSettingsDto sharePointSettings)
        {
            // The connection check runs before listing web applications, with the same settings
            // and its result discarded.
            _sharePointServerTransaction.CheckConnection(sharePointSettings);
            return HttpStatus(HttpStatusCode.OK, _sharePointServerTransaction.GetWebApplications(sharePointSettings));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [HttpGet]
        [Route("{serverRoleId:min(1)}/web-applications", Name = "GetSharePointServerWebApplications")]
        public HttpResponseMessage GetSharePointServerWebApplications(int serverRoleId)
        {
            return HttpStatus(HttpStatusCode.OK, _sharePointServerTransaction.GetWebApplications(serverRoleId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Route("{serverRoleId:min(1)}/locales", Name = "GetSharePointServerLocales")]
        [HttpGet]
        public HttpResponseMessage GetSharePointServerLocales(int serverRoleId)
        {
            return HttpStatus(HttpStatusCode.OK, _sharePointServerTransaction.GetLocales(serverRoleId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [HttpGet]
        [Route("{serverRoleId:min(1)}/locales/{localeId}/web-templates", Name = "GetSharePointServerWebTemplates")]
        public HttpResponseMessage GetSharePointServerWebTemplates(int serverRoleId, string localeId)
        {
            return HttpStatus(HttpStatusCode.OK, _sharePointServerTransaction.GetWebTemplates(serverRoleId, localeId));
        }
    }
}
