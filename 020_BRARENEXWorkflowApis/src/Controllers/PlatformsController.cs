/*
 * Serves a single GET at the "platforms" route prefix, which returns whatever the platform
 * transaction's GetPlatforms yields. The result is wrapped by the base controller's ApiResponse
 * helper rather than by an explicit status code.
 */
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.DAL;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>Platforms Controller Class</summary>
    [RoutePrefix("platforms")]
    [ValidateRights]
    public class PlatformsController : BaseController
    {
        #region Initialization

        /// <summary>
        /// This is set once through the constructor and read only by GetPlatforms.
        /// </summary>
        private readonly IPlatformTransaction _PlatformTransactionAPI;

        public PlatformsController(IPlatformTransaction platformTransaction)
        {
            _PlatformTransactionAPI = platformTransaction;
        }

        #endregion
        [Route("")]
        [HttpGet]
        public HttpResponseMessage GetPlatforms()
        {
            // The status code is left to ApiResponse, unlike the other controllers here, which
            // pass an explicit code.
            return ApiResponse(_PlatformTransactionAPI.GetPlatforms());

        }
    }
}
