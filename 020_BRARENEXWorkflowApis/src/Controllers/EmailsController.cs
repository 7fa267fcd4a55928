/*
 * Exposes HTTP endpoints for panel email configuration: listing stored emails, deleting them in
 * several ways, viewing and resending one email, and sending the mail that follows website
 * creation. Most actions read the caller id from ConditionalApiUserId and ask the permissions
 * transaction whether that caller holds an "all users" right. Based on that answer, an action
 * either narrows the work to the caller's own data or refuses it, and then hands the work to the
 * emails transaction. A refusal for missing rights returns status 200 with an ErrorsDto flagging
 * NonPermittedOperation, while a missing argument is logged and answered with 412 and
 * NullArguments.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Configuration;
using System.Web.Http;
using System.Web.Http.ModelBinding;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.Emails;
using BRARENEX.Workflow.Apis.Models.Errors;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The ValidateRights filter applies to every action here, and each action adds its own
    /// permission-key check on top of it.
    /// </summary>
    [RoutePrefix("panel-email-conf/emails")]
    [ValidateRights]
    public class EmailsController : BaseController
    {
        /// <summary>
        /// Collaborators are injected through the constructor, and the controller keeps no other
        /// instance state, so each outcome depends only on these transactions and the caller
        /// identity from the base class.
        /// </summary>
        private readonly IEmailsTransaction _emailsTransaction;
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;
        private readonly IEmailHelperTransaction _emailHelperTransaction;
        private readonly IUserTransaction _userTransaction;
        private readonly INatIpAddressTransaction _natIpAddressTransaction;
        private readonly IServersTransaction _serversTransaction;

        public EmailsController(IEmailsTransaction addonsTransaction , IUserPermissionsTransaction userPermTransaction, 
            IEmailHelperTransaction emailHelperTransaction, IUserTransaction usersTransaction, INatIpAddressTransaction natIpAddressTransaction, IServersTransaction serversTransaction)
        {
            _emailsTransaction = addonsTransaction;
            _userPermissionsTransaction = userPermTransaction;
            _emailHelperTransaction = emailHelperTransaction;
            _userTransaction = usersTransaction;
            _natIpAddressTransaction = natIpAddressTransaction;
            _serversTransaction = serversTransaction;
        }
        #region Get
        [Route("")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllEmails([FromUri] EmailsSearchDto searchDto)
        {
            // Binding an empty query string can leave searchDto null, and a fresh instance keeps
            // the property writes below from throwing.
            searchDto = searchDto ?? new EmailsSearchDto();
            var conditionalApiUserId = ConditionalApiUserId;
            // Inherit false with WithAllUserQ true asks whether the caller itself holds the
            // view-all key directly, not through inheritance.
            var notInheritApiPerm = new UserPermSearchDto()
            {
                Inherit = false,
                WithAllUserQ = true,
                KeyConstant = BApp.Emailsconstants.PanelEmailsView
            };

            var permOk = _userPermissionsTransaction.CheckUserWithAllPermissions(conditionalApiUserId,
                notInheritApiPerm);
            // A caller without view-all rights may only search its own emails, so any ByUserId
            // from the query is overwritten. For example, caller 7 asking for ByUserId 12 without
            // the right ends up searching user 7.
            searchDto.ByUserId = !permOk ? conditionalApiUserId : searchDto.ByUserId;
            // Only a concrete target user gets this check. The selected user's IP is compared with
            // the internal IP of that user's server, and a disallowed pair ends the request with
            // 401 before any email is read.
            if (searchDto.ByUserId > 0)
            {
                var selectedUser = _userTransaction.GetUserDetails(searchDto.ByUserId);

                if (!_natIpAddressTransaction.IsIpAddressAllowed(selectedUser.Ip, _serversTransaction.GetServer(selectedUser.ServerId).InternalIp))
                {
                    return Request.CreateResponse(HttpStatusCode.Unauthorized);
                }
            }

            // A ByUserId of zero or less, which remains when a privileged caller sent none, falls
            // back to the caller, so the search always carries a positive user id.
            searchDto.ByUserId = searchDto.ByUserId > 0
                ? searchDto.ByUserId
                : ConditionalApiUserId;

            var result = _emailsTransaction.GetEmails(conditionalApiUserId, searchDto);

            return Request.CreateResponse(HttpStatusCode.OK,result);
        }
        [Route("{emailId:int:min(0)}")]
        [HttpDelete]
        [Audit("Emails", "DeleteEmail", "emailId", "")]
        public HttpResponseMessage DeleteEmail(int emailId = 0)
        {
            // The route constraint admits 0, and that value takes the else branch, so only
            // positive ids reach the delete.
            if (emailId > 0)
            {
                var conditionalApiUserId = ConditionalApiUserId;
                string email = UserName;
                // The owner is read before the permission check so that a caller lacking the
                // delete-all right can still remove an email it owns.
                var ownerId = _emailsTransaction.GetOwnerId(emailId);
                var hasAllUserQPermission = _userPermissionsTransaction
                    .CheckUserWithAllPermissions(conditionalApiUserId, new UserPermSearchDto()
                    {
                        Inherit = false,
                        WithAllUserQ = true,
                        KeyConstant = BApp.Emailsconstants.DeleteAllEmails
                    });

                // Example: caller 7 without delete-all deleting an email owned by 7 passes, while
                // one owned by 9 gets NonPermittedOperation with status 200.
                if (!hasAllUserQPermission && ownerId != conditionalApiUserId)
                {
                    return
                        Request.CreateResponse(HttpStatusCode.OK, new ErrorsDto() { NonPermittedOperation = true });
                }
                // The caller's UserName is handed to the transaction along with the id.
                var result = _emailsTransaction.DeleteEmailById(emailId, email);
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            else
            {
                var errorMessage = "Email id was not sent";

                Exception exception = new Exception(errorMessage);
                // The exception is built only to give the logger a message and an exception
                // object, and it is never thrown.
                LogManager.LogError<EmailsController>(exception.Message + " emailId passed is : " + emailId,
                    exception);

                return Request.CreateResponse(HttpStatusCode.PreconditionFailed, new ErrorsDto { NullArguments = true });
            }
        }

        [Route("delete-all")]
        [HttpDelete]
        [Audit("Emails", "DeleteAllEmails", "", "")]
        public HttpResponseMessage DeleteAllEmails()
        {
            var conditionalApiUserId = ConditionalApiUserId;
            var email = UserName;

            var hasAllUserQPermission =
                _userPermissionsTransaction.CheckUserWithAllPermissions(conditionalApiUserId, new UserPermSearchDto()
                {
                    Inherit = false,
                    WithAllUserQ = true,
                    KeyConstant = BApp.Emailsconstants.DeleteAllEmails

                });
            // Bulk deletion has no owner fallback: only holders of delete-all may run it, and the
            // caller id is passed on to the transaction.
            if (!hasAllUserQPermission)
            {
                return
                    Request.CreateResponse(HttpStatusCode.OK, new ErrorsDto() { NonPermittedOperation = true });
            }
            var result = _emailsTransaction.DeleteAllEmails(conditionalApiUserId, email);
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }
        [HttpDelete]
        [Audit("Emails", "DeleteSentToEmail", "toaddress", "")]
        [Route("sent-to/{toaddress}")]
        public HttpResponseMessage DeleteSentToEmail(string toaddress)
        {
            string errorMessage = null;
            // A null or empty address skips the permission check and goes straight to logging and
            // the 412 response.
            if (!string.IsNullOrEmpty(toaddress))
            {
                var conditionalApiUserId = ConditionalApiUserId;
                string email = UserName;
                var hasAllUserQPermission =
                    _userPermissionsTransaction.CheckUserWithAllPermissions(conditionalApiUserId, new UserPermSearchDto()
                    {
                        Inherit = false,
                        WithAllUserQ = true,
                        KeyConstant = BApp.Emailsconstants.DeleteAllEmails
                    });
                if (!hasAllUserQPermission)
                {
                    return
                        Request.CreateResponse(HttpStatusCode.OK, new ErrorsDto() { NonPermittedOperation = true });
                }
                // Removal of emails sent to this address is left to the transaction, which
                // receives the caller id and user name.
                var result = _emailsTransaction.DeleteSentToEmails(toaddress, conditionalApiUserId, email);
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            else
            {
                errorMessage = "ToAddress  recieved was  Null";
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Exception exception = new Exception(errorMessage);
                LogManager.LogError<EmailsController>(exception.Message + " toaddress passed is : " + toaddress,
                    exception);
            }


            return Request.CreateResponse(HttpStatusCode.PreconditionFailed, new ErrorsDto { NullArguments = true });

        }

        [HttpDelete]
        [Route("email-type/{emailtype}")]
        [Audit("Emails", "DeleteEmailType", "emailtype", "")]
        public HttpResponseMessage DeleteEmailType(string emailtype)
        {
            string errorMessage = null;
            // Works like DeleteSentToEmail: an empty type falls through to logging and 412 without
            // any permission lookup.
            if (!string.IsNullOrEmpty(emailtype))
            {
                var conditionalApiUserId = ConditionalApiUserId;
                string email = UserName;
                var hasAllUserQPermission =
                    _userPermissionsTransaction.CheckUserWithAllPermissions(conditionalApiUserId, new UserPermSearchDto()
                    {
                        Inherit = false,
                        WithAllUserQ = true,
                        KeyConstant = BApp.Emailsconstants.DeleteAllEmails
                    });
                if (!hasAllUserQPermission)
                {
                    return
                        Request.CreateResponse(HttpStatusCode.OK, new ErrorsDto() { NonPermittedOperation = true });
                }
                // The type string is passed through unchanged, and the transaction decides which
                // emails match it.
                var result = _emailsTransaction.DeleteEmailsByEmailType(emailtype, conditionalApiUserId, email);
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }

            errorMessage = "Email type  recieved was  Null";

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Exception exception = new Exception(errorMessage);
                LogManager.LogError<EmailsController>(exception.Message + " emailtype passed is : " + emailtype,
                    exception);
            }


            return Request.CreateResponse(HttpStatusCode.PreconditionFailed, new ErrorsDto { NullArguments = true });

        }

        [HttpDelete]
        [Audit("Emails", "DeleteSentBefore", "sentbefore", "")]
        [Route("sent-before/{sentbefore}")]
        public HttpResponseMessage DeleteSentBefore(DateTime sentbefore)
        {
            string errorMessage = null;
            // A value equal to DateTime.MinValue, the default for DateTime, is treated as not
            // supplied, and any later date still requires the delete-all right.
            if (sentbefore > DateTime.MinValue)
            {
                var conditionalApiUserId = ConditionalApiUserId;
                string email = UserName;
                var hasAllUserQPermission =
                    _userPermissionsTransaction.CheckUserWithAllPermissions(conditionalApiUserId, new UserPermSearchDto()
                    {
                        Inherit = false,
                        WithAllUserQ = true,
                        KeyConstant = BApp.Emailsconstants.DeleteAllEmails
                    });
                if (!hasAllUserQPermission)
                {
                    return
                        Request.CreateResponse(HttpStatusCode.OK, new ErrorsDto() { NonPermittedOperation = true });
                }
                // The cutoff is passed on as bound from the route, together with the caller id and
                // user name.
                var result = _emailsTransaction.DeleteSentBeforeDate(sentbefore, conditionalApiUserId, email);
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }

            errorMessage = "Sent Before Date  recieved was  Null";

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Exception exception = new Exception(errorMessage);
                LogManager.LogError<EmailsController>(exception.Message + " sentbefore passed is : " + sentbefore,
                    exception);
            }


            return Request.CreateResponse(HttpStatusCode.PreconditionFailed, new ErrorsDto { NullArguments = true });

        }
        
        [HttpGet]
        [Route("{emailId:int:min(1)}", Name = "GetEmailDetails")]
        public HttpResponseMessage GetEmailDetails(int emailId)
        {
            var conditionalApiUserId = ConditionalApiUserId;

            // No permission key is checked here. The caller id goes to the transaction, which
            // decides what the caller may see.
            var returnedObject = _emailsTransaction.GetEmailDetails(emailId, conditionalApiUserId);
            var createResponse = Request.CreateResponse(HttpStatusCode.OK, returnedObject);
            // The Location header points back at this resource, using the URL that
            // GetEmailDetailsUrl builds from the same id.
            createResponse.Headers.Location = GetEmailDetailsUrl(emailId);

            return createResponse;
        }

        #endregion
        #region Put

        [HttpPut]
        [Route("{emailId:int:min(1)}/resend", Name = "ResendEmail")]
        public HttpResponseMessage ResendEmail(int emailId)
        {
            var conditionalApiUserId = ConditionalApiUserId;

            // Resending is gated by the ViewEmails key rather than a delete key. Callers without
            // it may resend only emails they own.
            var hasAllUserQPermission = _userPermissionsTransaction
                .CheckUserWithAllPermissions(conditionalApiUserId, new UserPermSearchDto()
                {
                    Inherit = false,
                    WithAllUserQ = true,
                    KeyConstant = BApp.Emailsconstants.ViewEmails
                });

           
            // Because && short-circuits, GetOwnerId is only called when the caller lacks the
            // view-all right.
            if (!hasAllUserQPermission && _emailsTransaction.GetOwnerId(emailId) != conditionalApiUserId)
            {
                return
                    Request.CreateResponse(HttpStatusCode.OK, new ErrorsDto() { NonPermittedOperation = true });
            }

            var returnedObject = _emailsTransaction.ResendEmail(emailId, conditionalApiUserId);
            return Request.CreateResponse(HttpStatusCode.OK, returnedObject);

        }

        [Route("website", Name = "SendMailForWebsiteCreation")]
        [HttpPut]
        public HttpResponseMessage SendMailForWebsiteCreation(MailForWebsiteCreationDto input)
        {
            // serverId is taken from route data rather than from the body. Convert.ToInt32 turns a
            // missing (null) value into 0.
            var serverId = Convert.ToInt32(RequestContext.RouteData.Values["serverId"]);
            var apiUserId = ConditionalApiUserId;
            var domainQ = WebConfigurationManager.AppSettings["DomainQ"];
            // The host name is the website name with the DomainQ setting appended, for example
            // "shop" followed by that suffix.
            var hostName = string.Concat(input.WebsiteName, domainQ);
            var serverInfo = _serversTransaction.GetServer(serverId);
            // Both URLs start empty and stay empty unless GetWebMailUrl finds a valid host for the
            // website.
            var webMailUrl = string.Empty;
            var webAdminUrl = string.Empty;


            // NodeId from the input is passed as the mail server id, and the two ref strings are
            // filled or left empty.
            GetWebMailUrl(input.NodeId, input.WebsiteName, ref webMailUrl, ref webAdminUrl);

            var panelAssetsEndpoint = WebConfigurationManager.AppSettings["PanelAssetsEndpoint"];
            // This writes a static property on ViewAsStringHelper, shared across requests, before
            // the transaction builds the mail content.
            ViewAsStringHelper.PanelAssetsEndpoint = panelAssetsEndpoint;

            var searchDto = new EmailContentSearchDto()
            {
                DomainQ = domainQ,
                Url = hostName,
                Status = serverInfo.Status,
                PackageName = serverInfo.PackageName,
                WebAdminEp = webAdminUrl,
                WebMailEp = webMailUrl,
                AplicationPoolType = input.ApplicationType
            };

            var result = _emailsTransaction.SendMailForWebsiteCreation(serverId, apiUserId, searchDto);

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }
        #endregion

        /// <summary>
        /// Fills the two ref strings only when every condition below holds. Otherwise the caller's
        /// values are left unchanged.
        /// </summary>
        public void GetWebMailUrl(int mailServerId, string websiteName, ref string webMailUrl, ref string webAdminUrl)
        {
            // A zero server id or a blank website name returns at once and leaves both URLs as
            // they were.
            if (mailServerId == 0 || string.IsNullOrWhiteSpace(websiteName)) return;

            var result = _serversTransaction.GetServerWithPackageName(mailServerId);

            // Only the count of the lookup is used here: at least one entry must come back for the
            // server.
            if (result.Count > 0)
            {
                int domainServerId;
                bool hasValidHostnameServerInfo;

                string formattedWebsiteName = WebsiteHelper.GetFormattedWebsiteName(websiteName);
                // URLs are produced only when the formatted name contains the Parkeddomainwwwpanel
                // constant.
                if (formattedWebsiteName.Contains(BApp.AddonHostnames.Parkeddomainwwwpanel))
                {
                    var hostname = formattedWebsiteName + WebConfigurationManager.AppSettings["DomainQ"];
                    domainServerId = _serversTransaction.GetServerIdByHostName(hostname);
                    // The host name is first resolved to a server id, and that server must have
                    // valid hostname info before any URL is written.
                    hasValidHostnameServerInfo = _serversTransaction.HasValidHostnameServerInfo(domainServerId);
                    if (hasValidHostnameServerInfo)
                    {
                        // Both URLs share the HTTP scheme and the host name and differ only in the
                        // proxy path appended.
                        webMailUrl = BApp.EndpointSchemes.Http + hostname + BApp.AddonProxyPaths.RoundcubeMailHostEndPoint;
                        webAdminUrl = BApp.EndpointSchemes.Http + hostname + BApp.AddonProxyPaths.CpanelHostEndPoint;
                    }
                }
            }
        }
    }
}
