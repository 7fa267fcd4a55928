/*
 * Serves HTTP endpoints for mail domains, the mailboxes, email aliases and distribution lists
 * under them, and a lookup of IMAP, SMTP and POP connection text for an email address. Each action
 * except the connection-text lookup first resolves an owner id through GetServerOwner and runs the
 * same two-branch permission check. Only then does it hand the request to the mail-domain
 * transaction, with that owner id as the first argument. Adding a mail domain goes furthest: it
 * checks the server's mail role and capacity, confirms any linked application or website, records
 * the domain, and, when both hash ids are supplied, links the new id into the application or
 * website and sends an assign request for the VPS. Deleting a domain records the removal and then
 * sends a remove request for the same id. Successes return status OK with a transaction result or
 * a small anonymous object, and every failure raised here is an ErrorResponseException with
 * NotFound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Mappers;
using BRARENEX.Workflow.Apis.Models.MailDomain;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Newtonsoft.Json;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Mail Domain Controller
    /// </summary>
    [ValidateRights]
    [RoutePrefix("mail-domains")]
    public class MailDomainsController : BaseController
    {
        /// <summary>
        /// Mail Domain transaction member
        /// </summary>
        private readonly IMailDomainTransaction _mailDomainTransaction;

        /// <summary>
        /// User Permission transaction member
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;

        /// <summary>
        /// Server transaction member
        /// </summary>
        private readonly IServersTransaction _serversTransaction;

        /// <summary>
        /// Websites transaction member
        /// </summary>
        private readonly IWebsitesTransaction _websitesTransaction;

        /// <summary>
        /// Dns Zone transaction
        /// </summary>
        private readonly IDnsTransaction _dnsTransaction;

        /// <summary>
        /// Customer Setting transaction member
        /// </summary>
        private readonly ICustomerSettingTransaction _customerSettingTransaction;

        /// <summary>
        /// Application transaction, used only by AddMailDomain: once to confirm a linked
        /// application exists and again to fetch and update it when the new domain is linked to
        /// that application.
        /// </summary>
        private readonly IApplicationsTransaction _applicationsTransaction;

        /// <summary>
        /// Mail Domain Controller
        /// </summary>
        /// <param name="mailDomainTransaction"></param>
        /// <param name="userPermTransaction"></param>
        /// <param name="serversTransaction"></param>
        /// <param name="applicationsTransaction"></param>
        /// <param name="websitesTransaction"></param>
        /// <param name="dnsTransaction"></param>
        /// <param name="customerSettingTransaction"></param>
        public MailDomainsController(IMailDomainTransaction mailDomainTransaction, IUserPermissionsTransaction userPermTransaction, IServersTransaction serversTransaction, IApplicationsTransaction applicationsTransaction, IWebsitesTransaction websitesTransaction, IDnsTransaction dnsTransaction, ICustomerSettingTransaction customerSettingTransaction)
        {
            // The seven injected transactions are kept in readonly fields, so every action on this
            // controller instance uses the same collaborators given at construction.
            _mailDomainTransaction = mailDomainTransaction;
            _userPermTransaction = userPermTransaction;
            _serversTransaction = serversTransaction;
            _applicationsTransaction = applicationsTransaction;
            _websitesTransaction = websitesTransaction;
            _dnsTransaction = dnsTransaction;
            _customerSettingTransaction = customerSettingTransaction;
        }

        /// <summary>
        /// Method to Get Mail Domains of a User
        /// </summary>
        /// <param name="searchDto">MailDomain Search Dto</param>
        /// <returns>Http Response</returns>
        [HttpGet]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage ListAllMailDomains([FromUri] MailDomainSearchDto searchDto)
        {
            // Model binding of [FromUri] can leave the dto null. Replacing it with a fresh
            // instance means the five property reads below get the dto's default values instead of
            // throwing.
            searchDto = searchDto ?? new MailDomainSearchDto();
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // When the resolved owner is the caller's own API user, only the
                // manage-mail-domain permission is needed. Otherwise that permission is still
                // required, and unless ResellerId equals ApiUserId the assign-users permission is
                // needed as well. Example: owner 7, ApiUserId 5, ResellerId 3, manage permission
                // present, assign-users absent; the second branch runs, 3 differs from 5, so the
                // request is rejected.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var mailDomains = _mailDomainTransaction.ListAllMailDomains(conditionalApiUserId, searchDto.ServerId, searchDto.VpsId, searchDto.AppId, searchDto.WebsiteId);

            // The transaction's list is serialized as it is, after filtering by server, VPS,
            // application and website ids taken from the query.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, mailDomains);
        }

        /// <summary>
        /// Method to Add a Mail Domain
        /// </summary>
        /// <param name="input">Mail Domain Dto</param>
        /// <returns></returns>
        [Audit("MailDomains", "AddMailDomain", "", "input.DisplayName")]
        [ValidateModel]
        [HttpPost]
        [Route("")]
        public HttpResponseMessage AddMailDomain(MailDomainDto input)
        {
            // Passed to the transaction as the domain id argument. The id used from there on, in
            // the links and in the response, is the one AddMailDomain returns, not this constant.
            const int mailDomainId = 0;
            // Collects the ids sent in the VPS assign request at the end. It only gets content
            // inside the application or website branch, so with neither id positive the request
            // carries a freshly constructed resource.
            var mailServerResource = new MailServerResource();
            // Its Mail.MailDomainIds receives the new domain id and is then handed to whichever of
            // the application or website resources is built below.
            var apiResource = new ApiResource();

            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // The same owner-aware check as in the listing runs before any capacity reading or
                // write, so a refused caller changes nothing.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // INITIALISE
            var serverRoleId = (int)ServerRoles.MailVirtual;

            // CALL METHOD
            var server = _serversTransaction.GetServerDetail(conditionalApiUserId, input.ServerId);

            // GET Server role
            var serverRole = server.Roles.SingleOrDefault(x => x.ServerRoleId.Equals(serverRoleId));

            // SingleOrDefault gives null when the server has no mail-virtual role entry and throws
            // if it has more than one. A null stops the add here, before the capacity count or any
            // record is written.
            if (serverRole == null)
            {
                // The message names the missing role in readable form through
                // ToStringHumanFriendly.
                throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                    Message.NoRoleExists(ServerRoles.MailVirtual.ToStringHumanFriendly()));
            }

            // INITIALISE
            input.ResourceCount = input.ResourceCount <= 0 ? 1 : input.ResourceCount;

            // Before this count, a ResourceCount of zero or less has been raised to 1, so each add
            // consumes at least one unit. The check then requires consumed plus requested to be no
            // more than the role's allocation. Example: consumed 8, allocation 10; a request of 2
            // gives 10 and passes, a request of 3 gives 11 and is refused.
            var serverResourceCount = _mailDomainTransaction.ListAllConsumedResourcesCount(conditionalApiUserId, server.ServerCapacity, serverRoleId);

            // VALIDATE
            if (serverResourceCount + input.ResourceCount > serverRole.TotalResourceAllocated)
            {
                // The message includes both the already consumed count and the requested count, so
                // a caller can see how far over the allocation the request was.
                throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                    Message.InsufficientServerCapacity(serverResourceCount, input.ResourceCount));
            }

            // CHECK IF an Application exist
            if (input.AppId > 0)
            {
                // Only the exception matters here: the returned application detail is discarded,
                // and a missing application surfaces as an ErrorResponseException from the
                // transaction.
                try
                {
                    // CHECK IF application exists
                    _applicationsTransaction.GetApplicationDetail(conditionalApiUserId, input.AppId);
                }
                catch (ErrorResponseException exception)
                {
                    // A not-found result is recognised either by its MessageCode or by the
                    // description text, matched case-insensitively. It is re-raised as an
                    // application-level error that names the requested AppId.
                    if (exception.ErrorCode.Equals(MessageCode.NotFound) ||
                        exception.ErrorDescription.Contains("No Application found", StringComparison.CurrentCultureIgnoreCase))
                        throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.Application,
                            Message.NotExist(Entities.Application, input.AppId));
                }
            }

            // CHECK IF an Website exist
            if (input.WebsiteId > 0)
            {
                // Same existence probe as for applications, applied to the website id. It also
                // runs before anything is recorded.
                try
                {
                    // CHECK IF website exists
                    _websitesTransaction.GetWebsiteDetail(conditionalApiUserId, input.WebsiteId);
                }
                catch (ErrorResponseException exception)
                {
                    // Website not-found errors are recognised the same two ways and re-raised
                    // naming the requested WebsiteId.
                    if (exception.ErrorCode.Equals(MessageCode.NotFound) ||
                        exception.ErrorDescription.Contains("No Website found", StringComparison.CurrentCultureIgnoreCase))
                        throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.Website,
                            Message.NotExist(Entities.Website, input.WebsiteId));
                }
            }

            // Add mail domain at Api level
            var id = _mailDomainTransaction.AddMailDomain(conditionalApiUserId, input.ServerId, input.VpsId, input.AppId, input.WebsiteId, input.DisplayName, mailDomainId, input.ResourceCount);

            // CHECK IF resource is also to be assigned
            if (string.IsNullOrWhiteSpace(input.VpsHashId) || string.IsNullOrWhiteSpace(input.ServerHashId))
            {
                // When either hash id is blank, the domain has already been recorded but is
                // neither linked to an application or website nor assigned to the VPS. Only the
                // new id is returned.
                return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { MailDomainId = id });
            }

            // CHECK IF an Application exist
            if (input.AppId > 0)
            {
                // INITIALISE
                var applicationResource = new ApplicationResource();

                // CALL METHOD
                var application = _applicationsTransaction.GetApplicationDetail(conditionalApiUserId, input.AppId);

                // Update application resource
                apiResource.Mail.MailDomainIds.Add(id);
                // The application is fetched again and every setting passed to UpdateApplication,
                // except the resource payload, the AppId and one false flag, is copied from that
                // fetch. The only new data sent is the resource carrying the new domain id.
                // Because the website case is an else-if, a request with both AppId and WebsiteId
                // positive links the domain to the application only.
                applicationResource.AssignApiResource(apiResource);

                // Update application
                _applicationsTransaction.UpdateApplication(conditionalApiUserId, application.Name, application.Url, application.CacheWarmupUrl, application.EnvironmentVariables, application.EnvironmentVariablesMerge, application.CronTasks, application.CronTasksMerge, application.IsWarmupAllSlots, application.UseChrome, application.StartupFile, input.AppId, false, application.ApplicationMode, applicationResource.ApiResource, MergeType.Replace);

                // ASSIGN application resource
                mailServerResource.AssignApiResource(new ApiResource
                {
                    ApplicationIds = new List<int>
                    {
                        input.AppId
                    },
                    MailDomainIds = new List<int> { id }
                });
            }

            else if (input.WebsiteId > 0)
            {
                // INITIALISE
                var websiteResource = new WebsiteResource();

                // CALL METHOD
                var website = _websitesTransaction.GetWebsiteDetail(conditionalApiUserId, input.WebsiteId);

                // Update website resource
                apiResource.Mail.MailDomainIds.Add(id);
                // As with applications, the website's current name, document root, framework, CDN,
                // redirect and warmup values are passed back from the fetched detail. Around them
                // go fixed boolean flags and the resource holding the new mail domain id.
                websiteResource.AssignApiResource(apiResource);

                // Update website
                _websitesTransaction.UpdateWebsite(conditionalApiUserId, input.WebsiteId, website.ApplicationHostingMode, false, false, false, false, false, website.Name, website.DocumentRoot, website.ApplicationFramework, true, website.Cdn, website.NonWwwToWwwRedirect, websiteResource.ApiResource, website.IsWarmupAllSlots, website.CacheWarmupUrl, MergeType.Replace);

                // ASSIGN website resource
                mailServerResource.AssignApiResource(new ApiResource
                {
                    WebsiteIds = new List<int>
                    {
                        input.WebsiteId
                    },
                    MailDomainIds = new List<int> { id }
                });
            }

            // ASSIGN NEW MAIL RESOURCE TO VPS API
            var resourceMappingId = _serversTransaction.GetServerResourceMappingRecord(ApiUserId, input.VpsId,
                ResourceServiceMapper.GetResourceId(ResourceServices.Virtual)).Id;

            // The mapping record is found by VpsId and the virtual resource service id. Its Id and
            // the caller's VpsHashId then address an assign request carrying the collected
            // application or website id together with the new domain id.
            _serversTransaction.CallResourceRequest(ApiUserId, input.VpsHashId, resourceMappingId, mailServerResource, ResourceRequestActions.Assign);

            // Same response shape as the early return above, so callers get MailDomainId whether
            // or not the VPS assignment ran.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { MailDomainId = id });
        }

        /// <summary>
        /// Method to Get a Mail Domain detail
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <returns>Http Response</returns>
        [Route("{mailDomainId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetMailDomainDetail(int mailDomainId)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Reading one domain's detail needs the same owner-aware permissions as listing
                // all domains.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var mailDomain = _mailDomainTransaction.GetMailDomainDetail(conditionalApiUserId, mailDomainId);

            // The detail is whatever the transaction returns for this owner and domain id,
            // serialized unchanged.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, mailDomain);
        }

        /// <summary>
        /// Method to Delete a Mail Domain
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <returns></returns>
        [Audit("MailDomain", "DeleteMailDomain", "mailDomainId", "")]
        [HttpDelete]
        [Route("{mailDomainId:int:min(1)}")]
        public HttpResponseMessage DeleteMailDomain(int mailDomainId)
        {
            // For deletion this resource carries only the one domain id. It is the payload of the
            // remove request sent to the VPS at the end.
            var mailServerResource = new MailServerResource();

            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // The permission check runs before the domain detail is read, so a refused caller
                // learns nothing about the domain.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL METHOD
            var mailDomain = _mailDomainTransaction.GetMailDomainDetail(conditionalApiUserId, mailDomainId);

            // SET mail resource parameters
            mailServerResource.AssignApiResource(new ApiResource
            {
                MailDomainIds = new List<int>
                {
                    mailDomainId
                }
            });

            // GET Mail Domain owner Id
            var mailDomainOwnerId = this.GetServerOwnerId(conditionalApiUserId);

            // CALL METHOD
            var server = _serversTransaction.GetServerDetail(conditionalApiUserId, mailDomain.ServerId);

            // INITIALISE
            var serverRoleId = (int)ServerRoles.MailVirtual;

            // GET Server role
            var serverRole = server.Roles.SingleOrDefault(x => x.ServerRoleId.Equals(serverRoleId));

            // The server used for the role lookup is the one recorded on the domain, not one named
            // by the caller. Without a mail-virtual role the delete stops before anything is
            // removed.
            if (serverRole == null)
            {
                // Same role-missing message as in AddMailDomain.
                throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                    Message.NoRoleExists(ServerRoles.MailVirtual.ToStringHumanFriendly()));
            }

            // CALL METHOD
            _mailDomainTransaction.DeleteMailDomain(conditionalApiUserId, mailDomain.ServerId, mailDomainOwnerId, mailDomainId, server.ServerCapacity, serverRoleId);

            // CALL resource request
            var vpsServerId = _serversTransaction.GetResourceTypeMappingId(conditionalApiUserId, mailDomain.ServerId, ResourceTypes.VirtualMachine);

            // Two lookups locate the VPS. GetResourceTypeMappingId finds the virtual-machine
            // mapping for the domain's server, and that id together with the domain's VpsId yields
            // the detail whose HashId and Id address the request.
            var vpsDetail = _serversTransaction.GetServerResourceMappingDetail(conditionalApiUserId, vpsServerId, mailDomain.VpsId);

            // This runs after DeleteMailDomain has already returned, so an exception from either
            // lookup or from this request reaches the caller after the record deletion, which was
            // given the server capacity and role id, has taken place.
            _serversTransaction.CallResourceRequest(conditionalApiUserId, vpsDetail.HashId, vpsDetail.Id, mailServerResource, ResourceRequestActions.Remove);

            // A fixed IsDeleted flag; reaching this line means no step above threw.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsDeleted = true });
        }

        /// <summary>
        /// Import mail domain
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Audit("MailDomain", "ImportMailDomain", "", "input.MailDomainName")]
        [ValidateModel]
        [HttpPost]
        [Route("import")]
        public HttpResponseMessage ImportMailDomain(ImportMailDomainDto input)
        {
            // The import path builds this resource but sends no resource request from this action.
            var mailServerResource = new MailServerResource();

            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Import uses the same owner-aware permission rule as the other actions.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            _mailDomainTransaction.ImportMailDomain(conditionalApiUserId, input.MailDomainName, input.ServerId, input.ServerOwnerId, input.VpsId, input.AppId, input.WebsiteId, input.MailDomainStatus, input.ResourceCount);

            // Apart from the model validation attribute, this action runs no role, capacity or
            // linked-entity check. The dto's server owner id and status go straight to the
            // transaction together with the resolved owner id.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsImported = true });
        }

        /// <summary>
        /// Method to Get Mail Domains of a User
        /// </summary>
        /// <returns>Http Response</returns>
        [HttpGet]
        [Route("~/mail-server/{serverId:int:min(1)}/mail-domains", Name = "SystemMailDomainsList")]
        public HttpResponseMessage SystemMailDomainsList(int serverId)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Same check as the query-based listing; the server id here comes from the
                // alternate route rather than the query string.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var mailDomains = _mailDomainTransaction.ListAllMailDomains(conditionalApiUserId, serverId, 0, 0, 0);

            // The list comes from the same transaction method as ListAllMailDomains, called with
            // the route's server id and zero for the VPS, application and website arguments that
            // the other listing takes from the query.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, mailDomains);
        }

        /// <summary>
        /// Method to Get Mail Boxes of a Mail Domain
        /// </summary>
        /// <param name="searchDto">Mail Boxes Search Dto</param>
        /// <param name="mailDomainId"></param>
        /// <returns>Http Response</returns>
        [Route("{mailDomainId:int:min(1)}/mailboxes")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage ListAllMailBoxes(int mailDomainId, [FromUri] MailBoxSearchDto searchDto)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Mailbox listing is guarded by the mail-domain permission, not by a separate
                // mailbox permission.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var mailDomains = _mailDomainTransaction.ListAllMailBoxes(conditionalApiUserId, mailDomainId, searchDto.Offset, searchDto.Limit, searchDto.SortField);

            // Offset, limit and sort field from the query go to the transaction unchanged, so
            // paging and ordering are decided there.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, mailDomains);
        }

        /// <summary>
        /// Method to Add a Mail Box
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <param name="input">MailBox Dto</param>
        /// <returns></returns>
        [Audit("MailBoxes", "AddMailBox", "", "input.DisplayName")]
        [ValidateModel]
        [HttpPost]
        [Route("{mailDomainId:int:min(1)}/mailboxes")]
        public HttpResponseMessage AddMailBox(int mailDomainId, MailBoxDto input)
        {
            // Passed as the mailbox id argument; the response returns the id the transaction
            // issues.
            const int mailBoxId = 0;

            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Creating a mailbox needs the same permission set as managing its domain.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // Add mail box
            var id = _mailDomainTransaction.AddMailBox(conditionalApiUserId, input.Email, mailDomainId, input.DisplayName, input.Password, input.MailQuota, mailBoxId);

            // The body is an anonymous object with a single MailBoxId property.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { MailBoxId = id });
        }

        /// <summary>
        /// Method to Get a Mail Box detail
        /// </summary>
        /// <returns>Http Response</returns>
        [Route("{mailDomainId:int:min(1)}/mailboxes/{mailBoxId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetMailBoxDetail(int mailDomainId, int mailBoxId)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Same owner-aware check; the mailbox detail is read only after it passes.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var mailBox = _mailDomainTransaction.GetMailBox(conditionalApiUserId, mailBoxId);

            // The mailbox dto is returned as the transaction produced it.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, mailBox);
        }

        /// <summary>
        /// Method to Update Mail Box
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <param name="mailBoxId"></param>
        /// <param name="input">Update Mail Box</param>
        /// <returns></returns>
        [Audit("MailBox", "UpdateMailBox", "input.MailBoxId", "")]
        [ValidateModel]
        [HttpPut]
        [Route("{mailDomainId:int:min(1)}/mailboxes/{mailBoxId:int:min(1)}")]
        public HttpResponseMessage UpdateMailBox(int mailDomainId, int mailBoxId, UpdateMailBoxDto input)
        {
            // INITIALISE
            int conditionalApiUserId;
            // This empty dto is what UpdateMailBox receives when no password change is requested.
            // It is replaced only in the branch below.
            var mailBox = new MailBoxDetailSelectDto();

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Both the detail lookup and the update run after this check.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // GET mail box detail
            if (!string.IsNullOrWhiteSpace(input.Password) && !string.IsNullOrWhiteSpace(input.SelectedPassword))
            {
                // The stored mailbox detail is looked up only when both the new Password and
                // SelectedPassword are non-blank, using SelectedPassword and a one-element id
                // list. If the lookup returns no rows, FirstOrDefault yields null, and that null,
                // not the empty default, goes to UpdateMailBox.
                mailBox = _mailDomainTransaction.GetMailBoxDatails(conditionalApiUserId, new List<int> { mailBoxId }, input.SelectedPassword).Result.FirstOrDefault();
            }

            // CALL transaction METHOD
            _mailDomainTransaction.UpdateMailBox(conditionalApiUserId, mailBoxId, input.Password, input.DisplayName, input.MailQuota, input.EmailForwardingRules, mailBox);

            // A fixed IsUpdated flag is returned once the update call completes without throwing.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsUpdated = true });
        }

        /// <summary>
        /// Delete a mail box
        /// </summary>
        /// <returns></returns>
        [Audit("MailBox", "DeleteMailBox", "mailBoxId", "")]
        [HttpDelete]
        [Route("{mailDomainId:int:min(1)}/mailboxes/{mailBoxId:int:min(1)}")]
        public HttpResponseMessage DeleteMailBox(int mailDomainId, int mailBoxId)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Deleting a mailbox needs the same permissions as adding one.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            _mailDomainTransaction.DeleteMailBox(conditionalApiUserId, mailBoxId);

            // The confirmation is fixed; the transaction call above has already returned by the
            // time it is sent.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsDeleted = true });
        }

        /// <summary>
        /// Method to Get Email Aliases of a Mail Box
        /// </summary>
        /// <param name="searchDto">List All Email Address Dto</param>
        /// <param name="mailDomainId"></param>
        /// <param name="mailBoxId"></param>
        /// <returns>Http Response</returns>
        [Route("{mailDomainId:int:min(1)}/mailboxes/{mailBoxId:int:min(1)}/email-aliases")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage ListAllEmailAddresses(int mailDomainId, int mailBoxId, [FromUri] MailboxAliasSearchDto searchDto)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Alias listing is guarded exactly like mailbox listing.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var emailAddresses = _mailDomainTransaction.ListAllEmailAddresses(conditionalApiUserId, mailDomainId, mailBoxId, searchDto.Offset, searchDto.Limit, searchDto.SortField);

            // Both route ids and the query's offset, limit and sort field are forwarded, so paging
            // happens inside the transaction.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, emailAddresses);
        }

        /// <summary>
        /// Add Email Alias Address
        /// </summary>
        /// <param name="mailDomainId">Mail Domain Id</param>
        /// <param name="mailBoxId">Mailbox Id</param>
        /// <param name="input">Mailbox Alias Dto</param>
        /// <returns></returns>
        [Audit("MailBoxes", "AddMailBox", "", "input.DisplayName")]
        [ValidateModel]
        [HttpPost]
        [Route("{mailDomainId:int:min(1)}/mailboxes/{mailBoxId:int:min(1)}/email-aliases")]
        public HttpResponseMessage AddEmailAddress(int mailDomainId, int mailBoxId, MailboxAliasDto input)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // The alias is created only after the owner-aware check passes.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // Add email alias
            var id = _mailDomainTransaction.AddEmailAlias(conditionalApiUserId, input.EmailAddress, mailBoxId);

            // Returns the id the transaction assigns to the new alias, under the property name Id.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { Id = id });
        }

        /// <summary>
        /// Delete an Email Address
        /// </summary>
        /// <returns></returns>
        [Audit("MailBox", "DeleteMailBox", "mailBoxId", "")]
        [HttpDelete]
        [Route("{mailDomainId:int:min(1)}/mailboxes/{mailBoxId:int:min(1)}/email-aliases/{emailAddress}")]
        public HttpResponseMessage DeleteEmailAddress(int mailDomainId, int mailBoxId, string emailAddress)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // The alias to delete arrives as a raw route segment and is forwarded as given
                // after this check.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            _mailDomainTransaction.DeleteEmailAddress(conditionalApiUserId, mailDomainId, emailAddress);

            // Same confirmation shape as the other delete actions.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsDeleted = true });
        }

        /// <summary>
        /// Method to Get all Distribution List of a User
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <returns>Http Response</returns>
        [Route("{mailDomainId:int:min(1)}/distribution-lists")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage ListAllDistributionList(int mailDomainId)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Listing distribution lists needs the same permission set as the rest of the
                // domain's content.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var distributionLists = _mailDomainTransaction.ListAllDistributionLists(conditionalApiUserId, mailDomainId);

            // The transaction's lists for this domain are returned unchanged.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, distributionLists);
        }

        /// <summary>
        /// Method to Add a Distribution List under Mail Domain
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <param name="input">Distribution List Dto</param>
        /// <returns></returns>
        [Audit("DistributionList", "AddDistributionList", "", "input.DisplayName")]
        [ValidateModel]
        [HttpPost]
        [Route("{mailDomainId:int:min(1)}/distribution-lists")]
        public HttpResponseMessage AddDistributionList(int mailDomainId, DistributionListDto input)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // The items below are built only after the permission check passes.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // Keeps only the non-blank members of ListItem1 to ListItem5, in that order, so gaps
            // close up. Example: items 1 and 3 set and 2, 4, 5 blank gives a two-element list. If
            // all five are blank, an empty list is passed on.
            var items = new List<string>();

            // GET all list items
            if (!string.IsNullOrWhiteSpace(input.ListItem1))
                items.Add(input.ListItem1);
            // Each slot is tested independently, so a blank early slot does not stop later ones
            // from being collected.
            if (!string.IsNullOrWhiteSpace(input.ListItem2))
                items.Add(input.ListItem2);
            if (!string.IsNullOrWhiteSpace(input.ListItem3))
                items.Add(input.ListItem3);
            if (!string.IsNullOrWhiteSpace(input.ListItem4))
                items.Add(input.ListItem4);
            if (!string.IsNullOrWhiteSpace(input.ListItem5))
                items.Add(input.ListItem5);

            // CALL transaction METHOD
            _mailDomainTransaction.AddDistributionList(conditionalApiUserId, input.DisplayName, mailDomainId, items);

            // A fixed IsAdded flag once the transaction call completes.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsAdded = true });
        }

        /// <summary>
        /// Method to Get a Distribution List detail
        /// </summary>
        /// <returns>Http Response</returns>
        [Route("{mailDomainId:int:min(1)}/distribution-lists/{listName}")]
        [HttpGet]
        public HttpResponseMessage GetDistributionListDetail(int mailDomainId, string listName)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Reading one list's detail is guarded like the listing.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            var detail = _mailDomainTransaction.GetDistributionListDetail(conditionalApiUserId, mailDomainId, listName);

            // The list is addressed by its name from the route, and the detail comes back as the
            // transaction returns it.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, detail);
        }

        /// <summary>
        /// Method to Update Distribution List
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <param name="listName"></param>
        /// <param name="input">Distribution List Dto</param>
        /// <returns></returns>
        [Audit("DistributionList", "UpdateDistributionList", "listName", "")]
        [ValidateModel]
        [HttpPut]
        [Route("{mailDomainId:int:min(1)}/distribution-lists/{listName}")]
        public HttpResponseMessage UpdateDistributionList(int mailDomainId, string listName, DistributionListDto input)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Same owner-aware permission rule as adding a list.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // Builds the member list with the same five-slot filtering as AddDistributionList,
            // dropping blank slots and keeping order.
            var items = new List<string>();

            // GET all list items
            if (!string.IsNullOrWhiteSpace(input.ListItem1))
                items.Add(input.ListItem1);
            if (!string.IsNullOrWhiteSpace(input.ListItem2))
                items.Add(input.ListItem2);
            if (!string.IsNullOrWhiteSpace(input.ListItem3))
                items.Add(input.ListItem3);
            if (!string.IsNullOrWhiteSpace(input.ListItem4))
                items.Add(input.ListItem4);
            if (!string.IsNullOrWhiteSpace(input.ListItem5))
                items.Add(input.ListItem5);

            // CALL transaction METHOD
            _mailDomainTransaction.AddDistributionList(conditionalApiUserId, listName, mailDomainId, items);

            // Returns a fixed IsUpdated flag after the transaction call.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsUpdated = true });
        }

        /// <summary>
        /// Method to Delete a Distribution List of a Mail Domain
        /// </summary>
        /// <param name="mailDomainId"></param>
        /// <param name="listName"></param>
        /// <returns>Http Response</returns>
        [Audit("DistributionList", "DeleteDistributionList", "mailDomainId", "")]
        [HttpDelete]
        [Route("{mailDomainId:int:min(1)}/distribution-lists/{listName}")]
        public HttpResponseMessage DeleteDistributionList(int mailDomainId, string listName)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // CHECK IF LOGGED IN USER AND OWNER OF PARENT ARE SAME
            if (conditionalApiUserId == ApiUserId)
            {
                // Deleting a list needs the same permissions as creating it.
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false)
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }
            else
            {
                // CHECK IF USERS HAVE AUTHORITY    
                if (_userPermTransaction.IsManageMailDomainPermissionExists(CurrentUserId) == false ||
                    (!ResellerId.Equals(ApiUserId) && _userPermTransaction.IsAssignUsersExists(CurrentUserId) == false))
                    throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.MailDomain,
                        Message.GetPermissionDenied(CurrentUserId, Permissions.ViewMailDomains));
            }

            // CALL transaction METHOD
            _mailDomainTransaction.DeleteDistributionList(conditionalApiUserId, mailDomainId, listName);

            // The confirmation is sent after the transaction has removed the list named in the
            // route.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, new { IsDeleted = true });
        }

        /// <summary>
        /// Get Mail Server Info by given email address
        /// </summary>
        /// <returns></returns>
        [Route("~/servers/{serverId:int:min(1)}/mail/info", Name = "GetMailServerInfo")]
        public HttpResponseMessage GetMailServerInfo(int serverId, [FromUri] InputMailServerSettingsDto inputDto)
        {
            // INITIALISE
            int conditionalApiUserId;

            // GET actual owner
            this.GetServerOwner(out conditionalApiUserId);

            // GET All Dns Zones
            var list = _dnsTransaction.ListAllZones(conditionalApiUserId);

            // GET First
            var dnsZone = list.Where(x => inputDto.Email.Contains(x.DomainName, StringComparison.CurrentCultureIgnoreCase))
                .OrderByDescending(x => x.DomainName.Length).FirstOrDefault();

            // CHECK IF EMPTY
            if (dnsZone == null)
                throw new ErrorResponseException(RequestContext, HttpStatusCode.NotFound, Message.NotExist(Entities.DNSZone, inputDto.Email));

            // CHECK IF SUB empty
            if (string.IsNullOrWhiteSpace(dnsZone.SubDomain))
                dnsZone.SubDomain = Constants.WwwSubDomain;

            var mailDomain = new ImapSmtpServerDto()
            {
                ImapServerText = string.Format("mail.{0}.{1}:143", dnsZone.SubDomain, dnsZone.DomainName),
                SmtpServerText = string.Format("mail.{0}.{1}:587 (No SSL) or 25", dnsZone.SubDomain, dnsZone.DomainName),
                PopServerText = string.Format("pop.{0}.{1}:110 (No SSL) or 110 (APOP)", dnsZone.SubDomain, dnsZone.DomainName)
            };

            // CHECK IF SSL
            if (inputDto.Ssl)
            {
                // Assign values
                mailDomain.ImapServerText = string.Format("mail.{0}.{1}:993", dnsZone.SubDomain, dnsZone.DomainName);
                // With Ssl set, all three plain texts built above are overwritten, so the response
                // carries only the SSL ports 993, 465 and 995.
                mailDomain.SmtpServerText = string.Format("mail.{0}.{1}:465", dnsZone.SubDomain, dnsZone.DomainName);
                // POP keeps the pop prefix in the SSL case, while IMAP and SMTP both use the mail
                // prefix.
                mailDomain.PopServerText = string.Format("pop.{0}.{1}:995", dnsZone.SubDomain, dnsZone.DomainName);
            }

            // The dto holds only display strings; nothing is saved, and the route's serverId is
            // not used in building them.
            return RequestContext.Request.CreateResponse(HttpStatusCode.OK, mailDomain);
        }
    }
}
