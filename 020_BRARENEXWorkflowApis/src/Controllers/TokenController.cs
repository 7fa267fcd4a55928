/*
 * Issues, looks up and revokes API tokens at auth-tokens, with each action making one call to
 * ITokenTransaction. GenerateToken takes credentials in the request body; the other two actions
 * read the token from the query string. A null or false result becomes an error with a fixed
 * message: 401 when generation fails, and 404 when a token is not known.
 */
using BRARENEX.Workflow.Apis.Attributes;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Authentication;
using BRARENEX.Workflow.Apis.Models.Response;
using BRARENEX.Workflow.Apis.Transactions.Helper;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Net;
using System.Net.Http;
using System.Web.Http;
 
using AutoMapper;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///Token Controller defined all actions methods relted to generation of auth token
    [ValidateRights]
    [RoutePrefix("auth-tokens")]
    public class TokenController : BaseController
    {
        #region Fields

        private readonly ITokenTransaction _tokenTransaction;
        private GeneralHelperTransaction _helperTransaction;
        #endregion

        #region Constructor

        /// <summary>
        /// Only the token transaction is injected and stored.
        /// </summary>
        public TokenController(ITokenTransaction tokenTransaction)
        {
            _tokenTransaction = tokenTransaction;
        }
        #endregion

        #region Action Methods

        /// <summary>
        /// Action method to generate api token for the user
        /// </summary>
        /// <param name="input">Belongd to Authentication InputDTO</param>
        [HttpPost]
        [Route("")]
        [AllowAnonymous]
        [ValidateModel]
        public HttpResponseMessage GenerateToken(AuthenticationDto input)
        {
            // AllowAnonymous is the standard Web API marker, and authorization filters that honour
            // it skip this action, so a caller with no token yet can reach it.
            var details = _tokenTransaction.GenerateToken(input);
            // Any null result gives the same 401 message, which does not say whether the name or
            // the password was wrong.
            return details == null
                ? CreateErrorResponse(HttpStatusCode.Unauthorized, "The user name or the password is wrong.")
                : CreateResponse(HttpStatusCode.OK, details);
        }

        /// <summary>
        /// An API to Revoke Users Token meaning user is being signed out
        /// </summary>
        [HttpDelete]
        [Route("")]
        public HttpResponseMessage RevokeToken([FromUri]string token)
        {
            // RevokeToken returns a bool: true gives a confirmation message through ApiResponse,
            // and false gives 404 with the unknown-token message.
            return _tokenTransaction.RevokeToken(token)
                ? ApiResponse("The token has been revoked.")
                : CreateErrorResponse(HttpStatusCode.NotFound, "The token is not known.");
        }

        [HttpGet]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage GetTokenDetails([FromUri]string token)
        {
            // The token comes from the query string, for example GET auth-tokens?token=abc; a null
            // result gives 404 with the same message that RevokeToken uses.
            var details = _tokenTransaction.GetTokenDetails(token);
            return details == null
                ? CreateErrorResponse(HttpStatusCode.NotFound, "The token is not known.")
                : CreateResponse(HttpStatusCode.OK, details);
        }
        #endregion
    }
}
