/*
 * Serves public folder operations as a Web API controller under exchange/public-folders: listing,
 * creating, reading, updating and deleting folders, plus their permissions, accepted and rejected
 * sender lists, email addresses, forwarding address and enabled state. Each action takes the
 * caller's ApiUserId and OrganizationId from CurrentUser and hands the work to the public-folder
 * transaction. Nearly every per-folder action first loads the folder through that transaction and
 * passes it through Found, so a folder that is missing or outside the caller's scope fails before
 * any change is made. Writes then call the matching transaction method and answer 204, 200 or 201.
 * Delete is the longest path: it checks the operation queue, resolves an impersonated user and
 * operation id, loads the organization, then either deletes directly or queues the work and
 * answers 202.
 */
namespace BRARENEX.Workflow.Apis.Controllers
{
    using System.Linq;
    using System.Net;
    using AutoMapper;
    using BRARENEX.Common.Constants;
    using BRARENEX.Common.Helpers;
    using BRARENEX.Workflow.Apis.Attributes.Filters;
    using BRARENEX.Workflow.Apis.Models.Exchange;
    using BRARENEX.Workflow.Apis.Models.ExchangeServer;
    using BRARENEX.Workflow.Apis.Models.Results;
    using BRARENEX.Workflow.Apis.Transactions.Interfaces;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Web.Http;

    /// <summary>
    /// Every action below inherits this prefix and the ValidateRights filter, so the rights check
    /// runs for all routes here, reads included, before the action body.
    /// </summary>
    [RoutePrefix("exchange/public-folders")]
    [ValidateRights]
    public class ExchangePublicFolderController : BaseController
    {
        /// <summary>
        /// These five services are set once in the constructor and only read afterwards; the
        /// transactions do the data and server work, while the controller adds scope checks and
        /// picks the HTTP status.
        /// </summary>
        private readonly IUserPermissionsTransaction UserPermissionsTransaction;
        private readonly IExchangeMailDomainTransaction MailDomainTransaction;
        private readonly IExchangePublicFolderTransaction PubFolderTransaction;
        private readonly BRARENEX.Workflow.Apis.Transactions.Interfaces.IQueuedOperationTransaction QueuedOperationTransaction;
        private readonly IOrganizationTransaction OrganizationTransaction;

        /// <summary>
        /// Stores each injected service as it stands with no null checks, so a missing dependency
        /// only surfaces when an action first calls it; NoInlining keeps the JIT from inlining this
        /// method, as on every action here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangePublicFolderController(IOrganizationTransaction organizationTransaction, IExchangeMailDomainTransaction mailDomainTransaction, IUserPermissionsTransaction userPermTransaction, IExchangePublicFolderTransaction exgPublicFolderTransaction, BRARENEX.Workflow.Apis.Transactions.Interfaces.IQueuedOperationTransaction queuedOperationTransaction)
        {
            OrganizationTransaction = organizationTransaction;
            MailDomainTransaction = mailDomainTransaction;
            UserPermissionsTransaction = userPermTransaction;
            PubFolderTransaction = exgPublicFolderTransaction;
            QueuedOperationTransaction = queuedOperationTransaction;
        }

        /// <summary>
        /// Retrieves List of Public Folders
        /// </summary>
        /// <param name="{searchDto}">{"name":"Query paraneters to search","in":"ExchangePublicFolderSearchDto"}</param>
        /// <response code="200">{"Description":"Returns List of Public folders"}</response>
        [Route("")]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage GetAllExchangePublicFolders([FromUri]ExchangePublicFolderSearchDto searchDto)
        {
            // Web API leaves a [FromUri] complex parameter null when the query string carries none
            // of its fields, so a default DTO is made to avoid a null dereference on the next
            // lines.
            searchDto = searchDto ?? new ExchangePublicFolderSearchDto();
            // Reseller and organization scope come from the signed-in user, not the query string,
            // so anything the client sent for these two fields is overwritten; for a reseller
            // ResellerId becomes the customer id, and for every other role it is 0.
            searchDto.ResellerId = CurrentUser.RoleId == DefaultRoleNames.Reseller ? CurrentUser.CustomerId : 0;
            searchDto.OrganizationId = CurrentUser.OrganizationId;
            var resultSet = PubFolderTransaction.GetExchangePublicFolders(CurrentUser.ApiUserId, searchDto);
            // StatusCode is not set, so it keeps HttpResponseMessage's default of 200 OK; the
            // format of the body follows the ResponseType the search DTO carries.
            return new HttpResponseMessage { Content = ObjectContent(HttpStatusCode.OK, resultSet, searchDto.ResponseType) };
        }

        /// <param name="{input}">{"name":"Input","in":"ExchangePublicFolderDto"}</param>
        /// <response code="200">{"Description":"Public folder details"}</response>
        [HttpPost]
        [Route("")]
        [Audit("ExchangePublicFolder", "AddExchangePublicFolder", "", "input.PFName")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage AddExchangePublicFolder([FromBody] ExchangePublicFolderDto input)
        {
            // The new folder is created in the caller's own organization; no existence lookup
            // comes first because there is no folder yet.
            var record = PubFolderTransaction.AddExchangePublicFolder(CurrentUser.ApiUserId, CurrentUser.OrganizationId, input);
            // Both the message status and the content status are set to 201 Created, and the body
            // is the record the transaction returned, serialized in the format named by
            // input.ResponseType.
            return new HttpResponseMessage { StatusCode = HttpStatusCode.Created, Content = ObjectContent(HttpStatusCode.Created, record, input.ResponseType) };
        }

        /// <summary>
        /// Retrieves Public folder details
        /// </summary>
        /// <param name="publicFolderId">Public folder Id</param>
        /// <response code="200">{"Description":"Public folder details"}</response>
        [HttpGet]
        [Route("{publicFolderId:int:min(1)}", Name = "GetExchangePublicFolderDetails")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetExchangePublicFolderDetails([FromUri] int publicFolderId)
        {
            // Reads the folder scoped to the caller's user and organization; FolderView answers
            // 200 with the record, or goes through Found's not-found path when the lookup gives
            // null or an id of 0 or less.
            return FolderView(PubFolderTransaction.GetExchangePublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
        }

        /// <summary>
        /// The route constraint min(1) means ids of 0 or below never reach this action, so Found's
        /// id check only catches records the transaction returns empty.
        /// </summary>
        [HttpDelete]
        [Route("{publicFolderId:int:min(1)}")]
        [Audit("ExchangePublicFolder", "DeleteExchangePublicFolder", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage DeleteExchangePublicFolder([FromUri] int publicFolderId)
        {
            // Loading through Found first means a folder outside the caller's scope is rejected as
            // not found before the queue or impersonation work starts.
            var pfDet = Found(PubFolderTransaction.GetExchangePublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // Asks whether an operation with type code "D" is already queued for this folder's
            // entity id and entity type in its organization (0 when the organization id is null);
            // if so, a model validation error is raised so a second delete is not started.
            if (QueuedOperationTransaction.IsOperationInQueue(pfDet.OrganizationId ?? 0, pfDet.PublicFolderId, pfDet.OrganizationEntityTypeId, "D"))
                PubFolderTransaction.ThrowModelValidationException(ExchangeServerValidationMessage.PFRemoveWaringForDuplicateInstance);

            // qId is filled by the impersonation lookup below and is also handed to the queued
            // delete further down.
            int qId;
            // Resolves the impersonated user for the folder's address and primary domain, checked
            // against the ExchangeMailDomainUpdate permission; the result that matters here is the
            // out operation id, which must be read before it is validated.
            UserPermissionsTransaction.GetImpersonatedUserId(pfDet.PublicFolderAddress, CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0, pfDet.AsPrimaryDomain, AppPermissions.ExchangeMailDomainUpdate, out qId);
            // The operation id is validated before the organization is loaded or anything is
            // deleted, so a bad id stops the request with no side effects.
            QueuedOperationTransaction.ValidateOperationId(qId);
            // The organization record supplies the credentials and subscription id that both the
            // direct and the queued delete paths pass on.
            var organization = OrganizationTransaction.GetOrganizationById(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0);

            // A reseller's delete runs at once; any other caller's is queued.
            if (CurrentUser.RoleId == DefaultRoleNames.Reseller)
            {
                // Direct path: the folder is removed at once using the already loaded details,
                // with no queue entry.
                PubFolderTransaction.DeleteExchangePF(CurrentUser.ApiUserId, pfDet);
                // After the direct delete, the organization's impersonation details for the
                // folder's primary domain are updated or added using the organization's stored
                // user name, password and subscription id; the order matters because this runs
                // only once the delete call has returned.
                MailDomainTransaction.UdpateOrAddOrganizationImpDetails(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0, organization.GallaLorUserName, organization.GallaLorUserPass, organization.SubscriptionId, pfDet.AsPrimaryDomain);
                // 204 No Content tells the reseller the delete is already done, unlike the 202 of
                // the queued path below.
                return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
            }

            // Builds the input for the queued operation from the caller, the organization (0 when
            // null), the folder id and the APIConstant.CloseOrganization constant; the
            // organization's subscription id fills both of the last two arguments.
            var inputParams = EndPointInputHelper.CreateEndPointInput(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0, publicFolderId, APIConstant.CloseOrganization,
                organization.GallaLorUserName, organization.GallaLorUserPass, organization.SubscriptionId, organization.SubscriptionId);
            // Queues the delete with the folder's primary domain and the operation id validated
            // above; the returned output goes back to the caller.
            var output = PubFolderTransaction.QueueRebuildServicesToDeleteExchangePF(inputParams, pfDet.AsPrimaryDomain, qId);
            // 202 Accepted signals that the delete is queued, not finished; the format comes from
            // the request context because this action has no body DTO with a ResponseType.
            return new HttpResponseMessage { StatusCode = HttpStatusCode.Accepted, Content = ObjectContent(HttpStatusCode.Accepted, output, RequestContext.GetResponseType()) };
        }

        /// <summary>
        /// Updates Public folder general properties
        /// </summary>
        /// <param name="publicFolderId">Public Folder ID</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangePublicFolderGeneralPropertiesDto"}</param>
        /// <response code="200">{"Description":"General Properties are updated successfully"}</response>
        [HttpPut]
        [Audit("ExchangePublicFolder", "UpdateExchangePublicFolderGeneralProperties", "publicFolderId", "")]
        [Route("{publicFolderId:int:min(1)}/general-properties")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage UpdateExchangePublicFolderGeneralProperties([FromUri] int publicFolderId, [FromBody] ExchangePublicFolderGeneralPropertiesDto input)
        {
            // The stored folder is loaded first so the update works on a full, scope-checked
            // record rather than on the partial input.
            var pfDet = Found(PubFolderTransaction.GetExchangePublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // AutoMapper's DynamicMap copies matching members from input onto the loaded pfDet and
            // returns that same object, so fields absent from the general-properties DTO keep
            // their stored values when the merged record is saved.
            PubFolderTransaction.UpdateExchangePublicFolderGeneralProperties(CurrentUser.ApiUserId, Mapper.DynamicMap(input, pfDet));
            // Returns 204 with no body; a client that wants the new values must read them with the
            // GET route.
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Retrieves Public folder general properties
        /// </summary>
        /// <param name="publicFolderId">Public folder Id</param>
        /// <response code="200">{"Description":"Public folder general properties"}</response>
        [HttpGet]
        [Route("{publicFolderId:int:min(1)}/general-properties", Name = "GetExchangePublicFolderGeneralProperties")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetExchangePublicFolderGeneralProperties([FromUri] int publicFolderId)
        {
            // Answers with the same full details record as the plain folder GET, with the same
            // scope and not-found behaviour.
            return GetExchangePublicFolderDetails(publicFolderId);
        }

        /// <summary>
        /// Updates Public folder advanced properties
        /// </summary>
        /// <param name="publicFolderId">Public folder Id</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangePublicFolderAdvancedPropertiesDto"}</param>
        /// <response code="200">{"Description":"Public folder advanced properties are updated successfully"}</response>
        [HttpPut]
        [Audit("ExchangePublicFolder", "UpdateExchangePublicFolderAdvancedProperties", "publicFolderId", "")]
        [Route("{publicFolderId:int:min(1)}/advanced-properties")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage UpdateExchangePublicFolderAdvancedProperties([FromUri] int publicFolderId, [FromBody] ExchangePublicFolderAdvancedPropertiesDto input)
        {
            // Same load-then-merge pattern as the general-properties update: the stored folder is
            // fetched and scope-checked before any change.
            var mailFolder = Found(PubFolderTransaction.GetExchangePublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // Merges the advanced-properties input onto the loaded folder via DynamicMap, so only
            // the members that DTO carries are overwritten before the update call.
            PubFolderTransaction.UpdateExchangePublicFolderAdvancedProperties(CurrentUser.ApiUserId, Mapper.DynamicMap(input, mailFolder));
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Public folder retrieve Advanced Properties
        /// </summary>
        /// <param name="publicFolderId">Public Folder ID</param>
        /// <response code="200">{"Description":"Returns Public Folder Advanced Properties"}</response>
        [HttpGet]
        [Route("{publicFolderId:int:min(1)}/advanced-properties", Name = "GetExchangePublicFolderAdvancedProperties")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetExchangePublicFolderAdvancedProperties([FromUri] int publicFolderId)
        {
            // Returns the full details record, not a reduced advanced-properties view.
            return GetExchangePublicFolderDetails(publicFolderId);
        }

        /// <summary>
        /// Retrieves Public Folder Client Permissions
        /// </summary>
        /// <param name="publicFolderId">Public Folder Id</param>
        /// <response code="200">{"Description":"Returns public folder client permissions for the organization"}</response>
        [Route("{publicFolderId:int:min(1)}/permissions", Name = "GetExchangePublicFolderPermissions")]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetExchangePublicFolderPermissions([FromUri] int publicFolderId)
        {
            // The permissions lookup is scoped like the details lookup, so an out-of-scope folder
            // gives the not-found error instead of an empty permission list.
            return FolderView(PubFolderTransaction.GetExchangePublicFolderPermissions(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
        }

        /// <summary>
        /// Updates Public folder client properties
        /// </summary>
        /// <param name="publicFolderId">Public Folder Id</param>
        /// <param name="{input}">{"name":"Input","in":"UpdatePFClientPermission"}</param>
        /// <response code="200">{"Description":"Client properties are updated successfully"}</response>
        [HttpPut]
        [Audit("ExchangePublicFolder", "UpdateExchangePublicFolderPermissions", "publicFolderId", "")]
        [Route("{publicFolderId:int:min(1)}/permissions")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage UpdateExchangePublicFolderPermissions([FromUri] int publicFolderId, [FromBody] UpdatePFClientPermission input)
        {
            // The permissions lookup serves as the scope and existence check; the update below
            // goes ahead only when Found does not raise its not-found error.
            var permissions = Found(PubFolderTransaction.GetExchangePublicFolderPermissions(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // The folder id from the route overrides whatever id the body carried, so the update
            // targets the folder that was just checked.
            input.PublicFolderId = publicFolderId;
            PubFolderTransaction.UpdateExchangePublicFolderPermissions(CurrentUser.ApiUserId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Retrieves Public folder accepted senders
        /// </summary>
        /// <param name="publicFolderId">Id of the public folder</param>
        /// <response code="200">{"Description":"Is the list of public folder accepted senders"}</response>
        [ValidateModel]
        [Route("{publicFolderId:int:min(1)}/accepted-senders")]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetPublicFolderAcceptedSenders([FromUri] int publicFolderId)
        {
            // Returns the accepted-sender view for a folder in the caller's scope, or the
            // not-found error.
            return FolderView(PubFolderTransaction.GetPublicFolderAcceptedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
        }

        /// <summary>
        /// Add Accepted senders to Public folder
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public folder</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangeRecipientListDto"}</param>
        /// <response code="200">{"Description":"Returns accepted senders list"}</response>
        [HttpPut]
        [Route("{publicFolderId:int:min(1)}/accepted-senders")]
        [Audit("ExchangePublicFolder", "AddPublicFolderAcceptedSenders", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage AddPublicFolderAcceptedSenders([FromUri] int publicFolderId, [FromBody] ExchangeRecipientListDto input)
        {
            // FolderView is called here for its Found check alone; the response it builds is
            // discarded, and a missing folder stops the request before the add.
            FolderView(PubFolderTransaction.GetPublicFolderAcceptedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // The senders in input are added for the route's folder id, and the action answers 204
            // without returning the new list.
            PubFolderTransaction.AddPublicFolderAcceptedSenders(CurrentUser.ApiUserId, publicFolderId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Removes Public folder accepted senders
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public folder</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangeRecipientListDto"}</param>
        /// <response code="200">{"Description":"Returns accepted senders list"}</response>
        [Route("{publicFolderId:int:min(1)}/accepted-senders")]
        [HttpDelete]
        [Audit("ExchangePublicFolder", "RemovePublicFolderAcceptedSenders", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage RemovePublicFolderAcceptedSenders([FromUri] int publicFolderId, [FromBody] ExchangeRecipientListDto input)
        {
            // Scope check before removal, done the same way as in the add action: the built
            // response is ignored.
            FolderView(PubFolderTransaction.GetPublicFolderAcceptedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // Removes the listed senders from this folder's accepted list; the action returns 204
            // and no body.
            PubFolderTransaction.RemovePublicFolderAcceptedSenders(CurrentUser.ApiUserId, publicFolderId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Retrieves Public folder Rejected senders
        /// </summary>
        /// <param name="publicFolderId">Id of the public folder</param>
        /// <response code="200">{"Description":"Is the public folder rejected senders list"}</response>
        [Route("{publicFolderId:int:min(1)}/rejected-senders")]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetPublicFolderRejectedSenders([FromUri] int publicFolderId)
        {
            // Returns the rejected-sender view for a folder in the caller's scope, or the
            // not-found error.
            return FolderView(PubFolderTransaction.GetPublicFolderRejectedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
        }

        /// <summary>
        /// Add Rejected senders to Public folder
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public folder</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangeRecipientListDto"}</param>
        /// <response code="200">{"Description":"Returns rejected senders list"}</response>
        [HttpPut]
        [Route("{publicFolderId:int:min(1)}/rejected-senders")]
        [Audit("ExchangePublicFolder", "AddPublicFolderRejectedSenders", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage AddPublicFolderRejectedSenders([FromUri] int publicFolderId, [FromBody] ExchangeRecipientListDto input)
        {
            // Runs only for its scope check, like the accepted-senders actions; the built response
            // is not returned.
            FolderView(PubFolderTransaction.GetPublicFolderRejectedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // Adds the given senders to the folder's rejected list and answers 204.
            PubFolderTransaction.AddPublicFolderRejectedSenders(CurrentUser.ApiUserId, publicFolderId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Removes Public folder rejected senders
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public folder</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangeRecipientListDto"}</param>
        /// <response code="200">{"Description":"Returns rejected senders list"}</response>
        [Route("{publicFolderId:int:min(1)}/rejected-senders")]
        [HttpDelete]
        [Audit("ExchangePublicFolder", "RemovePublicFolderRejectedSenders", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage RemovePublicFolderRejectedSenders([FromUri] int publicFolderId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            // Confirms the folder exists in the caller's scope before removing anything from its
            // rejected list.
            FolderView(PubFolderTransaction.GetPublicFolderRejectedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // The body parameter here is named mbxDet but plays the same role as input in the
            // other sender actions.
            PubFolderTransaction.RemovePublicFolderRejectedSenders(CurrentUser.ApiUserId, publicFolderId, mbxDet);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Retrieves Public Folder email addresses
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public Folder</param>
        /// <response code="200">{"Description":"Returns public folder email addresses"}</response>
        [Route("{publicFolderId:int:min(1)}/email-addresses")]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetPublicFolderEmailAddresses([FromUri] int publicFolderId)
        {
            return FolderView(PubFolderTransaction.GetPublicFolderEmailAddresses(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
        }

        /// <summary>
        /// Add Public Folder Email Addresses
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public Folder</param>
        /// <param name="{input}">{"name":"Input","in":"AddRecipientEmailAddressDto"}</param>
        /// <response code="200">{"Description":"Returns public folder email addresses"}</response>
        [ValidateModel]
        [Route("{publicFolderId:int:min(1)}/email-addresses")]
        [Audit("ExchangePublicFolder", "AddPublicFolderEmailAddresses", "publicFolderId", "")]
        [HttpPost]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage AddPublicFolderEmailAddresses([FromUri] int publicFolderId, [FromBody] AddRecipientEmailAddressDto input)
        {
            // The current address list is needed for the limit check that follows, and Found
            // rejects an out-of-scope folder first.
            var pf = Found(PubFolderTransaction.GetPublicFolderEmailAddresses(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // A folder holds at most 500 addresses.
            if (pf.EmailAddresses.Count + input.EmailAddresses.Count > 500)
                PubFolderTransaction.ThrowModelValidationException(ExchangeServerValidationMessage.MaxRecipientEmailAddressesLimitReached);
            // The returned address list is sent back with 200 so the client sees the result of the
            // add.
            var emailAddrs = PubFolderTransaction.AddPublicFolderEmailAddresses(CurrentUser.ApiUserId, publicFolderId, input.EmailAddresses);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.OK, Content = ObjectContent(HttpStatusCode.OK, emailAddrs, RequestContext.GetResponseType()) };
        }

        /// <summary>
        /// Deletes Public folder email addresses
        /// </summary>
        /// <param name="publicFolderId">Public Folder Id</param>
        /// <param name="{mbxDet}">{"name":"mbxDet","in":"DeleteRecipientEmailAddressDto"}</param>
        /// <response code="200">{"Description":"Returns public folder email addresses"}</response>
        [Route("{publicFolderId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [HttpDelete]
        [Audit("ExchangePublicFolder", "DeletePublicFolderEmailAddresses", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage DeletePublicFolderEmailAddresses([FromUri] int publicFolderId, [FromUri] DeleteRecipientEmailAddressDto mbxDet)
        {
            // Loads the folder's current addresses and primary address; the three checks that
            // follow all compare against this record.
            var pf = Found(PubFolderTransaction.GetPublicFolderEmailAddresses(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // The primary address stays, and at least one address must remain.
            if (pf.PublicFolderAddress == mbxDet.EmailAddress)
                PubFolderTransaction.ThrowModelValidationException(ExchangeServerValidationMessage.CouldNotRemovePrimaryAddress);
            // This compares counts only: with 3 stored addresses and 3 entries in the delete list
            // the request is refused, while 3 stored and 2 listed passes this check.
            if (pf.EmailAddresses.Count == mbxDet.EmailAddresses.Count)
                PubFolderTransaction.ThrowModelValidationException(ExchangeServerValidationMessage.EmailsAddressesCountMustBeGreaterThanPrimaryRecipientEmailAddressesCount);
            // Requires the query's EmailAddress to match the Address of at least one stored entry;
            // with no match a validation error is raised.
            if (!pf.EmailAddresses.Any(x => x.Address == mbxDet.EmailAddress))
                PubFolderTransaction.ThrowModelValidationException(ExchangeServerValidationMessage.PrimaryEmailAddressBeInTheEmailAddressesDeleteList);
            // Only after all three checks pass are the listed addresses deleted, using the
            // folder's organization id (0 when null).
            var emailAddrs = PubFolderTransaction.DeletePublicFolderEmailAddresses(CurrentUser.ApiUserId, pf.OrganizationId ?? 0, publicFolderId, mbxDet.EmailAddresses);
            // Answers 200 with the list returned by the delete call, in the format given by the
            // request context.
            return new HttpResponseMessage { StatusCode = HttpStatusCode.OK, Content = ObjectContent(HttpStatusCode.OK, emailAddrs, RequestContext.GetResponseType()) };
        }

        /// <summary>
        /// Retrieves Public folder forwarding address
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public folder</param>
        /// <response code="200">{"Description":"Return public folder forwarding address"}</response>
        [Route("{publicFolderId:int:min(1)}/forwarding-address")]
        [ValidateModel]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetPublicFolderForwardingAddress([FromUri] int publicFolderId)
        {
            // Returns the forwarding view for a folder in the caller's scope, or the not-found
            // error.
            return FolderView(PubFolderTransaction.GetPublicFolderForwardingAddress(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
        }

        /// <summary>
        /// Updates Public folder forwarding address
        /// </summary>
        /// <param name="publicFolderId">Unique Id of Public folder</param>
        /// <param name="{input}">{"name":"Input","in":"ExchangePublicFolderForwardingDto"}</param>
        /// <response code="200">{"Description":"Public folder forwarding address is updated"}</response>
        [HttpPut]
        [Route("{publicFolderId:int:min(1)}/forwarding-address")]
        [Audit("ExchangePublicFolder", "UpdatePublicFolderForwardingAddress", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage UpdatePublicFolderForwardingAddress([FromUri] int publicFolderId, [FromBody] ExchangePublicFolderForwardingDto input)
        {
            // The lookup both checks scope and supplies the organization id that the update call
            // needs.
            var fwdAddress = Found(PubFolderTransaction.GetPublicFolderForwardingAddress(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // The variable is reused to hold the update's result, so the 200 body below is the
            // state after the change rather than the record loaded before it.
            fwdAddress = PubFolderTransaction.UpdatePublicFolderForwardingAddress(CurrentUser.ApiUserId, fwdAddress.OrganizationId ?? 0, publicFolderId, input.ForwardingAddressId, input.DeliverToMailboxAndForward);
            // Unlike most updates here, this one answers 200 with a body instead of 204.
            return new HttpResponseMessage { StatusCode = HttpStatusCode.OK, Content = ObjectContent(HttpStatusCode.OK, fwdAddress, RequestContext.GetResponseType()) };
        }

        /// <summary>
        /// To enable or disable the public folder
        /// </summary>
        /// <param name="publicFolderId">Unique Id of public folder</param>
        /// <param name="{pfDet}">{"name":"pfDet","in":"ExchangePublicFolderEnableDisableDto"}</param>
        /// <response code="200">{"Description":"Returns public folder details with changes"}</response>
        [Route("{publicFolderId:int:min(1)}/enable-disable")]
        [ValidateModel]
        [HttpPut]
        [Audit("ExchangePublicFolder", "EnableDisablePublicFolder", "publicFolderId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage EnableDisablePublicFolder([FromUri] int publicFolderId, [FromBody] ExchangePublicFolderEnableDisableDto pfDet)
        {
            // The details lookup checks scope and provides the organization id for the status
            // change.
            var folder = Found(PubFolderTransaction.GetExchangePublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId), publicFolderId);
            // Sets the enabled state from the body's IsEnabled flag for this folder, with 0 as the
            // organization id when the record has none.
            PubFolderTransaction.UpdatePublicFolderEnableDisableStatus(CurrentUser.ApiUserId, folder.OrganizationId ?? 0, publicFolderId, pfDet.IsEnabled);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>The folder in the caller's scope; a folder out of it is not found (404).</summary>
        private Office365PublicFolderDetailsResult Found(Office365PublicFolderDetailsResult folder, int publicFolderId)
        {
            // A null record and a record with an id of 0 or less are both treated as absent, and
            // the transaction is asked to raise its not-found error for the requested id.
            if (folder == null || folder.PublicFolderId <= 0)
                PubFolderTransaction.ThrowEntityNotFoundException(publicFolderId);
            // The record that passed the check is handed back as is, so callers can use it
            // straight away.
            return folder;
        }

        /// <summary>A view of a folder in the caller's scope (see Found).</summary>
        private HttpResponseMessage FolderView(Office365PublicFolderDetailsResult folder, int publicFolderId) =>
            new HttpResponseMessage { Content = ObjectContent(HttpStatusCode.OK, Found(folder, publicFolderId), RequestContext.GetResponseType()) };
    }
}
