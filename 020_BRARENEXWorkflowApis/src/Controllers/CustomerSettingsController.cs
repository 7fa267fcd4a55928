/*
 * Exposes HTTP endpoints under "customer-settings" for saving and reading a user's
 * dedicated-server and load-balancer settings, handing the actual work to a customer-setting
 * transaction. Both save endpoints and the dedicated-server read first ask the user-permission
 * transaction whether the target userId lies in ApiUserId's permitted tree, answering 400 when it
 * does not. The load-balancer read runs no such check and answers 404 when the transaction returns
 * null.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Web.Models;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// This class contains all the end points for Customer Settings.
    /// </summary>
    [RoutePrefix("customer-settings")]
    [ValidateRights]
    public class CustomerSettingsController : BaseController
    {
        #region Initialization

        /// <summary>
        /// Does the reading and saving of settings; every endpoint here goes through it.
        /// </summary>
        private readonly ICustomerSettingTransaction _customerSettingTransaction;
        /// <summary>
        /// Used only for the permitted-tree check that guards three of the four endpoints.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;

        public CustomerSettingsController(ICustomerSettingTransaction customerSettingTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _customerSettingTransaction = customerSettingTransaction;
            _userPermTransaction = userPermTransaction;
        }

        #endregion

        #region Dedicated Server
        /// <summary>
        /// The audit is given "input.UserId" from the request body, while the save itself uses the
        /// userId from the route.
        /// </summary>
        [ValidateModel]
        [Route("{userId:int:min(1)}/dedicated-server")]
        [HttpPost]
        [Audit("CustomerSettings", "AddDedicatedServerSetting", "", "input.UserId")]
        public HttpResponseMessage SaveDedicatedServerSetting(int userId, DedicatedServerSettingsDto input)
        {
            // This check runs before the save, so nothing is written for a user outside the
            // caller's tree.
            if (!_userPermTransaction.IsUserAvailableInPermittedTree(ApiUserId, userId))
                return CreateErrorResponse(HttpStatusCode.BadRequest, "The user is not in your permitted tree.");
            // Answers 201 Created, with the transaction's save result as the body.
            return CreateResponse(HttpStatusCode.Created, _customerSettingTransaction.SaveDedicatedServerSetting(userId, input));

        }

        [Route("{userId:int:min(1)}/dedicated-server")]
        [HttpGet]
        public HttpResponseMessage GetAllDedicatedServerSettings(int userId)
        {
            // This is the same tree check as the save uses, so only callers who may write these
            // settings can list them.
            if (!_userPermTransaction.IsUserAvailableInPermittedTree(ApiUserId, userId))
                return CreateErrorResponse(HttpStatusCode.BadRequest, "The user is not in your permitted tree.");
            return CreateResponse(HttpStatusCode.OK, _customerSettingTransaction.GetAllDedicatedServerSettings(userId));

        }
        #endregion

        #region LoadBalancer Setting
        /// <summary>
        /// The min(1) constraint stops ids of zero or below before the handler runs.
        /// </summary>
        [Route("{userId:int:min(1)}/load-balancer-settings")]
        [ValidateModel]
        [Audit("CustomerSettings", "AddLoadBalancerSetting", "", "input.UserId")]
        [HttpPost]
        public HttpResponseMessage SaveLoadBalancerSetting(int userId, LoadBalancerSettingDto input)
        {
            if (!_userPermTransaction.IsUserAvailableInPermittedTree(ApiUserId, userId))
                return CreateErrorResponse(HttpStatusCode.BadRequest, "The user is not in your permitted tree.");
            return CreateResponse(HttpStatusCode.Created, _customerSettingTransaction.SaveLoadBalancerSetting(userId, input));

        }

        /// <summary>
        /// This route has no int or min(1) constraint, unlike the other routes in this class.
        /// </summary>
        [Route("{userId}/load-balancer-settings")]
        [HttpGet]
        public HttpResponseMessage GetLoadBalancerSettings(int userId)
        {
            var setting = _customerSettingTransaction.GetLoadBalancerSettings(userId);
            // A null setting becomes 404 through NotFound(), and any other setting is returned
            // with 200.
            return setting == null ? NotFound() : CreateResponse(HttpStatusCode.OK, setting);

        }
        #endregion
    }
}
