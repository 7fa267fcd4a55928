/*
 * Serves one GET under "providers", covered by ValidateRights, that returns the RoleTypeId from
 * the query string wrapped in Success.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Web.Http;
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Providers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("providers")] //api/providers
    [ValidateRights]
    public class ProvidersController : BaseController
    {
        /// <summary>
        /// Stored by the constructor but not called by the action shown.
        /// </summary>
        private readonly IProviderTransaction _providerTransaction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProvidersController(IProviderTransaction providerTransaction)
        {
            _providerTransaction = providerTransaction;
        }

        /// <summary>
        /// A missing query string binds to null, which is replaced with a default object so reading
        /// RoleTypeId does not fail.
        /// </summary>
        [HttpGet]
        [Route("")]
        [ValidateModel]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetProviderTypes([FromUri] ProviderSearchDto roleType)
        {
            roleType = roleType ?? new ProviderSearchDto();
            return GetHttpResponseMessage(() =>
            {
                return Request.CreateResponse(HttpStatusCode.OK, Success(roleType.RoleTypeId));
            });
        }
    }
}
