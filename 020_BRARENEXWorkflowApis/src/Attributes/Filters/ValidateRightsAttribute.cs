using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using BRARENEX.Workflow.Apis.Helper;
using BRARENEX.Workflow.Apis.Models.Authentication;
using BRARENEX.Workflow.Apis.Security;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    /// <summary>
    /// Admits a request only with a valid, unexpired token in its "Authorization: Bearer ..."
    /// header, as the token transaction knows it; actions marked AllowAnonymous are open. The
    /// caller becomes the request's principal (name = api user id, roles = role id). A user in
    /// default is refused (402) except on actions marked AllowDefaulter.
    /// </summary>
    public class ValidateRightsAttribute : AuthorizationFilterAttribute
    {
        public const string TokenDetailsKey = "ApiUserTokenDetails";

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (actionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
                return;

            var authorization = actionContext.Request.Headers.Authorization;
            var token = authorization != null && string.Equals(authorization.Scheme, "Bearer", StringComparison.OrdinalIgnoreCase)
                ? authorization.Parameter : null;
            var tokenTransaction = actionContext.Request.GetDependencyScope().GetService(typeof(ITokenTransaction)) as ITokenTransaction;
            var details = string.IsNullOrWhiteSpace(token) || tokenTransaction == null ? null : tokenTransaction.GetTokenDetails(token);
            if (details == null || details.ExpiresOn <= DateTime.UtcNow)
            {
                actionContext.Response = actionContext.Request.CreateUnAuthResponse();
                return;
            }

            if (details.IsDefaulter && !actionContext.ActionDescriptor.GetCustomAttributes<AllowDefaulterAttribute>().Any()
                && !actionContext.ControllerContext.ControllerDescriptor.GetCustomAttributes<AllowDefaulterAttribute>().Any())
            {
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.PaymentRequired, "The account has unpaid dues.");
                return;
            }

            actionContext.Request.Properties[TokenDetailsKey] = details;
            ApiSecurityContext.Current = new ApiSecurityContext { ApiUserID = details.ApiUserId, OrgEndpointPermissionRequestToken = token };
            actionContext.RequestContext.Principal = new GenericPrincipal(
                new GenericIdentity(details.ApiUserId.ToString(), "Bearer"), new[] { details.RoleId.ToString() });
        }
    }
}
