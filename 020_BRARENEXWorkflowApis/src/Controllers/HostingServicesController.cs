/*
 * Exposes the list of hosting services and service types from the hosting service transaction as a
 * single read-only route. The route is rooted outside the controller's own prefix.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using HC.Common;
using BRARENEX.Workflow.Apis.Attributes.Controllers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using AutoMapper;
using System.Security.Cryptography;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///<summary>
    ///To Provide Hosting Services Management Endpoints.
    ///</summary>
    [RoutePrefix("hosting-services")]
    [ValidateRights]
    public class HostingServicesController : BaseController
    {
        private readonly IHostingServiceTransaction _hostingServiceTransaction;
        /// <summary>
        /// The injected transaction is the controller's only dependency and is used as given.
        /// </summary>
        public HostingServicesController(IHostingServiceTransaction hostingServiceTransaction)
        {
            _hostingServiceTransaction = hostingServiceTransaction;
        }

        ///<summary>
        /// Gets All Hosting Services/Service Types.
        ///</summary>
        ///<returns></returns>
        [HttpGet]
        [Route("~/composite-resources/categories")]
        public HttpResponseMessage GetAllHostingServices()
        {
            // The "~/" in the route makes the path composite-resources/categories absolute, so the
            // hosting-services prefix does not apply to it.
            var result = _hostingServiceTransaction.GetAllHostingServices();

            return Negotiate(HttpStatusCode.OK, result);
        }
    }
}
