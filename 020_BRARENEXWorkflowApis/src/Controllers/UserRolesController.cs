/*
 * Serves GET requests under "user-roles" and answers 200 with the user roles from the role
 * transaction. The call passes both an optional flag and ApiUserId.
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
    /// <summary>User Roles Controller Class</summary>
    [RoutePrefix("user-roles")]
    [ValidateRights]
    public class UserRolesController : BaseController
    {
        #region Initialization

        private readonly IUserRoleTransaction _userRoleTransaction;

        public UserRolesController(IUserRoleTransaction userRoleTransaction)
        {
            _userRoleTransaction = userRoleTransaction;
        }

        #endregion
        /// <summary>
        /// Two routes let the flag segment be left out; in that case flag stays "" and that empty
        /// string is what reaches the transaction.
        /// </summary>
        [Route("")]
        [Route("{flag}")]
        [HttpGet] 
        public HttpResponseMessage GetAllUserRoles(string flag="")
        {
            // ApiUserId goes along with the flag, so the role list is requested on behalf of the
            // calling API user.
            return CreateResponse(HttpStatusCode.OK, _userRoleTransaction.GetAllUserRoles(flag, ApiUserId));

        } 
    }
}
