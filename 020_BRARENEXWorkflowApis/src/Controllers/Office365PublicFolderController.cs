using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action in this controller sits under this route prefix and passes the ValidateRights
    /// filter. Each folder-specific action first loads the folder scoped to the caller's
    /// organization, then acts on it.
    /// </summary>
    [RoutePrefix("office365/public-folders")]
    [ValidateRights]
    public class Office365PublicFolderController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTrans;
        private readonly IExchangeMailDomainTransaction _mailDomTrans;
        private readonly IOffice365PublicFolderTransaction _o365PFTrans;
        private readonly IQueuedOperationTransaction _queuedOperationTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;

        /// <summary>
        /// All five transactions are injected. Deletion is the only action that uses the
        /// permission, mail-domain, queue and organization transactions.
        /// </summary>
        public Office365PublicFolderController(IOrganizationTransaction organizationTransaction, IExchangeMailDomainTransaction mailDomainTransaction, IUserPermissionsTransaction userPermTransaction,
            IOffice365PublicFolderTransaction o365PublicFolderTransaction, IQueuedOperationTransaction queuedOperationTransaction)
        {
            _o365PFTrans = o365PublicFolderTransaction;
            _userPermTrans = userPermTransaction;
            _mailDomTrans = mailDomainTransaction;
            _queuedOperationTransaction = queuedOperationTransaction;
            _organizationTransaction = organizationTransaction;
        }

        /// <summary>
        /// Gets the list of office 365 publics folders
        /// Available to Resellers / organization users
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllExchangePublicFolders([FromUri] ExchangePublicFolderSearchDto searchDto)
        {
            searchDto = searchDto ?? new ExchangePublicFolderSearchDto();
            // These values come from the caller's identity and overwrite whatever the query string
            // supplied. That means a search never runs outside the caller's own reseller or
            // organization scope. Non-reseller callers always search with ResellerId 0.
            searchDto.ResellerId = CurrentUser.RoleId == DefaultRoleNames.Reseller ? CurrentUser.CustomerId : 0;
            searchDto.OrganizationId = CurrentUser.OrganizationId;

            // The search runs under the caller's API user id with the scoped search object from
            // above.
            var resultSet = _o365PFTrans.GetExchangePublicFolders(CurrentUser.ApiUserId, searchDto);

            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.OK, resultSet, searchDto.ResponseType)
            };
        }

        /// <summary>
        /// Creates a new public folder with the provided information. Folder will created on office 365 platform.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("")]
        [HttpPost]
        [ValidateModel]
        [Audit("Office365PublicFolder", "AddExchangePublicFolder", "", "input.PFName")]
        public HttpResponseMessage AddExchangePublicFolder(ExchangePublicFolderDto input)
        {
            // The new folder is created in the caller's own organization, and the response is 201
            // Created with the created record.
            var record = _o365PFTrans.AddExchangePublicFolder(CurrentUser.ApiUserId, CurrentUser.OrganizationId, input);
            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.Created, record, input.ResponseType)
            };
        }

        /// <summary>
        /// Gets public folder details along with control panel links. If invalid folder id is passed then will return empty response object.
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}", Name = "GetOffice365PublicFolderDetails")]
        [HttpGet]
        public HttpResponseMessage GetOffice365PublicFolderDetails(int publicFolderId)
        {
            // An unknown id or one outside the caller's scope gives a null result or an id of 0 or
            // below.
            var resultSet = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            // Unlike the other lookups, a missing folder returns 200 OK with no body here instead
            // of a not-found error.
            if (resultSet == null || resultSet.PublicFolderId <= 0)
                return new HttpResponseMessage { StatusCode = HttpStatusCode.OK };

            // The stored address is replaced by a link to this same route, with the URL-encoded
            // address as a "search" query value. Callers receive a link here, not the raw address.
            // (WebUtility: under Mono, HttpUtility starts the ASP.NET runtime, which outside a web
            // server leaves the process's settings empty.)
            resultSet.PublicFolderAddress = Url.Link("GetOffice365PublicFolderDetails", new { search = WebUtility.UrlEncode(resultSet.PublicFolderAddress) });

            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.OK, resultSet, RequestContext.GetResponseType()) //RequestContext comes from base controller and original request query string
            };
        }

        /// <summary>
        /// Removes the public folder with supplied public folder id from the system and Office 365
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}")]
        [HttpDelete]
        [Audit("Office365PublicFolder", "DeleteExchangePublicFolder", "publicFolderId", "")]
        public HttpResponseMessage DeleteExchangePublicFolder(int publicFolderId)
        {
            // The folder is loaded first so the queue check, impersonation and organization lookup
            // below all work from its stored organization and address.
            var pfDet = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pfDet == null || pfDet.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            // A delete ("D") already queued for this folder in its organization is rejected, so
            // the same folder is never queued for deletion twice.
            if (_queuedOperationTransaction.IsOperationInQueue(pfDet.OrganizationId ?? 0, pfDet.PublicFolderId, pfDet.OrganizationEntityTypeId, "D"))
                _o365PFTrans.ThrowModelValidationException(ExchangeServerValidationMessage.PFRemoveWaringForDuplicateInstance);

            int qId;
            // This call also hands back an operation id through qId, which the queued branch
            // passes on. The permission checked is ExchangeMailDomainUpdate.
            var userId = _userPermTrans.GetImpersonatedUserId(pfDet.PublicFolderAddress, CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0, pfDet.AsPrimaryDomain, AppPermissions.ExchangeMailDomainUpdate, out qId);

            // The operation id is validated before either branch runs, so both resellers and
            // clients fail here before anything is deleted.
            _queuedOperationTransaction.ValidateOperationId(qId);

            // This key is used only in the queued branch below.
            const string apiKey = APIConstant.CloseOrganization;

            // The organization is loaded before the branch because both paths need its stored
            // credentials and subscription id.
            var organization = _organizationTransaction.GetOrganizationById(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0);

            //if it is reseller call, bypass queues and execute request instantly
            if (CurrentUser.RoleId == DefaultRoleNames.Reseller)
            {
                // For resellers the folder is deleted at once, with no queue entry.
                _o365PFTrans.DeleteOffice365PF(CurrentUser.ApiUserId, pfDet);

                // This runs only after the delete returns, and it refreshes the organization's
                // stored details for the folder's primary-domain flag.
                _mailDomTrans.UdpateOrAddOrganizationImpDetails(CurrentUser.ApiUserId,
                    pfDet.OrganizationId ?? 0, organization.GallaLorUserName, organization.GallaLorUserPass,
                    organization.SubscriptionId, pfDet.AsPrimaryDomain);

                // The reseller path answers 204 because the work is already done.
                return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
            }

            // The input is built from the folder's organization id and the requested folder id,
            // and both subscription arguments receive the same value.
            var inputParams = EndPointInputHelper.CreateEndPointInput(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0,
                publicFolderId, apiKey, organization.GallaLorUserName,
                organization.GallaLorUserPass, organization.SubscriptionId,
                organization.SubscriptionId);

            // For non-reseller callers the deletion is queued under the operation id from above,
            // and the queued output is returned with 202 Accepted.
            var output = _o365PFTrans.QueueRebuildServicesToDeleteOffice365PF(inputParams, pfDet.AsPrimaryDomain, qId);

            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.Accepted,
                Content = ObjectContent(HttpStatusCode.Accepted, output, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Updates the public folder general properties of supplied public folder id.
        /// Mailbox name and email address can't be updated into this method, data will be ignored
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/general-properties")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365PublicFolder", "UpdateExchangePublicFolderGeneralProperties", "publicFolderId", "")]
        public HttpResponseMessage UpdateExchangePublicFolderGeneralProperties(int publicFolderId, ExchangePublicFolderGeneralPropertiesDto input)
        {
            // The folder must exist in the caller's scope before anything is mapped onto it.
            var pfDet = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pfDet == null || pfDet.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            // The input is mapped onto the loaded record, so fields not covered by the mapping
            // keep their stored values before the update is sent.
            var mappedModelDto = Mapper.DynamicMap(input, pfDet);
            // The update receives the merged record, not the raw input.
            _o365PFTrans.UpdateExchangePublicFolderGeneralProperties(CurrentUser.ApiUserId, mappedModelDto);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Gets the public folder general properties
        /// </summary>
        /// <param name="publicFolderId">Valid public folder Id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/general-properties", Name = "GetOffice365PublicFolderGeneralProperties")]
        [HttpGet]
        public HttpResponseMessage GetOffice365PublicFolderGeneralProperties(int publicFolderId)
        {
            // This reads the same details record the general-properties update maps onto.
            var pfGenProperties = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pfGenProperties == null || pfGenProperties.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.OK, pfGenProperties, RequestContext.GetResponseType())//RequestContext comes from base controller and original request query string
            };
        }

        /// <summary>
        /// Update the public folder advanced properties of supplied public folder id.
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/advanced-properties")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365PublicFolder", "UpdateExchangePublicFolderAdvancedProperties", "publicFolderId", "")]
        public HttpResponseMessage UpdateExchangePublicFolderAdvancedProperties(int publicFolderId, ExchangePublicFolderAdvancedPropertiesDto input)
        {
            // The folder must exist in the caller's scope before the update.
            var mailFolder = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (mailFolder == null || mailFolder.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);
            // The return value is not needed because the mapping writes straight into mailFolder,
            // which is then passed to the update.
            Mapper.DynamicMap(input, mailFolder);

            _o365PFTrans.UpdateExchangePublicFolderAdvancedProperties(CurrentUser.ApiUserId, mailFolder);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Shows public folder advanced properties based on a valid public folder id
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/advanced-properties", Name = "GetOffice365PublicFolderAdvancedProperties")]
        [HttpGet]
        public HttpResponseMessage GetOffice365PublicFolderAdvancedProperties(int publicFolderId)
        {
            // This reads the same details record the advanced-properties update maps onto.
            var mfGenPropDet = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (mfGenPropDet == null || mfGenPropDet.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.OK, mfGenPropDet, RequestContext.GetResponseType()),//RequestContext comes from base controller and original request query string
            };
        }

        /// <summary>
        /// Gets the permission list of a specific public folder based on its public folder id.
        /// </summary>
        /// <param name="publicFolderId">Valid Public Folder Id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/permissions", Name = "GetOffice365PublicFolderPermissions")]
        [HttpGet]
        public HttpResponseMessage GetOffice365PublicFolderPermissions(int publicFolderId)
        {
            // A permissions result with an id of 0 or below counts as not found, the same as a
            // null result.
            var mfPermissions = _o365PFTrans.GetOffice365PublicFolderPermissions(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (mfPermissions == null || mfPermissions.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.OK, mfPermissions, RequestContext.GetResponseType())//RequestContext comes from base controller and original request query string
            };
        }

        /// <summary>
        /// Updates the permission of supplied public folder based on its public public folder id
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/permissions")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365PublicFolder", "UpdateExchangePublicFolderPermissions", "publicFolderId", "")]
        public HttpResponseMessage UpdateExchangePublicFolderPermissions(int publicFolderId, UpdatePFClientPermission input)
        {
            // This lookup serves only to confirm the folder exists in the caller's scope. The
            // update itself is given only the input.
            var mfPermissions = _o365PFTrans.GetOffice365PublicFolderPermissions(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (mfPermissions == null || mfPermissions.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            _o365PFTrans.UpdateExchangePublicFolderPermissions(CurrentUser.ApiUserId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Gets the list of accepted sender of a particular public folder based on its public folder id
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/accepted-senders")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetPublicFolderAcceptedSenders(int publicFolderId)
        {
            // A missing folder throws not-found instead of returning an empty list.
            var pf = _o365PFTrans.GetPublicFolderAcceptedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pf == null || pf.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.OK,
                Content = ObjectContent(HttpStatusCode.OK, pf, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Adds the provided list of recipients to accepted senders list of supplied public folder based on its public folder id. Please note,
        /// only guid and SMTP address of a valid recipients can be updated into it and it can't exceed the limit of maximum 500 recipients
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/accepted-senders")]
        [HttpPut]
        [Audit("Office365PublicFolder", "AddPublicFolderAcceptedSenders", "publicFolderId", "")]
        [ValidateModel]
        public HttpResponseMessage AddPublicFolderAcceptedSenders(int publicFolderId, ExchangeRecipientListDto input)
        {
            // The existence check runs before the senders are added, so an out-of-scope folder is
            // rejected before any change.
            var pf = _o365PFTrans.GetPublicFolderAcceptedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pf == null || pf.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            _o365PFTrans.AddPublicFolderAcceptedSenders(CurrentUser.ApiUserId, publicFolderId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Removes the provided list of recipients from accepted senders list of supplied public folder based on its public folder id. 
        /// Please note that only guid and SMTP address of a valid recipients can be sent into it
        /// and it can't exceed the limit of maximum 500 recipients
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/accepted-senders")]
        [HttpDelete]
        [Audit("Office365PublicFolder", "RemovePublicFolderAcceptedSenders", "publicFolderId", "")]
        [ValidateModel]
        public HttpResponseMessage RemovePublicFolderAcceptedSenders(int publicFolderId, [FromBody] ExchangeRecipientListDto input)
        {
            // The existence check runs before the senders are removed, for the same reason.
            var pf = _o365PFTrans.GetPublicFolderAcceptedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pf == null || pf.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            _o365PFTrans.RemovePublicFolderAcceptedSenders(CurrentUser.ApiUserId, publicFolderId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Gets the list of rejected senders for a public folder based on supplied public folder id
        /// </summary>
        /// <param name="publicFolderId">Valid Exchange Public Folder Id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/rejected-senders")]
        [HttpGet]
        public HttpResponseMessage GetPublicFolderRejectedSenders(int publicFolderId)
        {
            // A missing folder throws not-found instead of returning an empty list.
            var pf = _o365PFTrans.GetPublicFolderRejectedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pf == null || pf.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                ReasonPhrase = HttpStatusCode.OK.ToString(),
                Content = ObjectContent(HttpStatusCode.OK, pf, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Adds the provided list of recipients to rejected senders list of a valid public folder based on its public folder id. Please note
        /// only email address and recipient guid of a valid recipients can be added to it and it can't exceed the limit of maximum 500 recipients
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/rejected-senders")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365PublicFolder", "AddPublicFolderRejectedSenders", "publicFolderId", "")]
        public HttpResponseMessage AddPublicFolderRejectedSenders(int publicFolderId, ExchangeRecipientListDto input)
        {
            // The existence check runs before the senders are added.
            var pf = _o365PFTrans.GetPublicFolderRejectedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pf == null || pf.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            _o365PFTrans.AddPublicFolderRejectedSenders(CurrentUser.ApiUserId, publicFolderId, input);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        ///  Removes the provided list of rejected senders from public folder based on its publicFolderId. 
        /// Please note that It only take email address and guid of a valid recipients
        /// and it can't exceed the limit of maximum 500 recipients
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="mbxDet"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/rejected-senders")]
        [HttpDelete]
        [Audit("Office365PublicFolder", "RemovePublicFolderRejectedSenders", "publicFolderId", "")]
        [ValidateModel]
        public HttpResponseMessage RemovePublicFolderRejectedSenders(int publicFolderId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            // Despite the variable name, this is the rejected-senders list. It is used only as an
            // existence check.
            var allowedSendersList = _o365PFTrans.GetPublicFolderRejectedSenders(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (allowedSendersList == null || allowedSendersList.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            _o365PFTrans.RemovePublicFolderRejectedSenders(CurrentUser.ApiUserId, publicFolderId, mbxDet);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Gets the list of public folder email addresses based on supplied mailbox id
        /// </summary>
        /// <param name="publicFolderId">Valid public folder Id</param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/email-addresses")]
        [HttpGet]
        public HttpResponseMessage GetPublicFolderEmailAddresses(int publicFolderId)
        {
            // A missing folder throws not-found instead of returning an empty list.
            var resultSet = _o365PFTrans.GetPublicFolderEmailAddresses(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (resultSet == null || resultSet.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                Content = ObjectContent(HttpStatusCode.OK, resultSet, RequestContext.GetResponseType()),//RequestContext comes from base controller and original request query string
            };
        }

        /// <summary>
        /// Adds a list of email address to a public folder based on its public folder id.
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("Office365PublicFolder", "AddPublicFolderEmailAddresses", "publicFolderId", "")]
        [Route("{publicFolderId:int:min(1)}/email-addresses")]
        [HttpPost]
        public HttpResponseMessage AddPublicFolderEmailAddresses(int publicFolderId, AddRecipientEmailAddressDto input)
        {
            // This confirms the folder exists before its addresses are read.
            var pfPrimaryDomain = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pfPrimaryDomain == null || pfPrimaryDomain.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            // The current addresses are needed for the limit check below.
            var pf = _o365PFTrans.GetPublicFolderEmailAddresses(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);

            // The limit counts the existing addresses plus the new ones. For example, 480 existing
            // plus 20 new is 500 and is allowed, while 480 plus 25 is 505 and is rejected.
            if (pfPrimaryDomain != null && pf.EmailAddresses.Count + input.EmailAddresses.Count > 500)
                _o365PFTrans.ThrowModelValidationException(ExchangeServerValidationMessage.MaxRecipientEmailAddressesLimitReached);

            // The response is the result of the add call, returned with 200.
            var emailAddrs = _o365PFTrans.AddPublicFolderEmailAddresses(CurrentUser.ApiUserId, publicFolderId, input.EmailAddresses);

            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.OK,
                Content = ObjectContent(HttpStatusCode.OK, emailAddrs, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Removes a list of email address of public folder based on its public folder id.
        /// We need to ensure you can not remove the email address with is set as primary from backend, rest applications should prevent this
        /// </summary>
        /// <param name="publicFolderId">Valid public folder Id</param>
        /// <param name="mbxDet"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/email-addresses")]
        [HttpDelete]
        [ValidateModel]
        [Audit("Office365PublicFolder", "DeletePublicFolderEmailAddresses", "publicFolderId", "")]
        public HttpResponseMessage DeletePublicFolderEmailAddresses(int publicFolderId, [FromUri] DeleteRecipientEmailAddressDto mbxDet)
        {
            // The folder is loaded first so the address lookup and delete use the folder's own
            // organization id.
            var pfDet = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (pfDet == null || pfDet.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            // This uses the folder's stored organization id, not the caller's.
            var pf = _o365PFTrans.GetPublicFolderEmailAddresses(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0, publicFolderId);

            // The folder's primary address may never be the address given for removal.
            if (pfDet.PublicFolderAddress == mbxDet.EmailAddress)
                _o365PFTrans.ThrowModelValidationException(ExchangeServerValidationMessage.CouldNotRemovePrimaryAddress);
            // If the number of addresses to delete equals the number the folder currently holds,
            // the request is rejected.
            if (pf.EmailAddresses.Count == mbxDet.EmailAddresses.Count)
                _o365PFTrans.ThrowModelValidationException(ExchangeServerValidationMessage.EmailsAddressesCountMustBeGreaterThanPrimaryRecipientEmailAddressesCount);
            // The given EmailAddress must be one of the folder's current addresses.
            if (!pf.EmailAddresses.Any(x => x.Address == mbxDet.EmailAddress))
                _o365PFTrans.ThrowModelValidationException(ExchangeServerValidationMessage.PrimaryEmailAddressBeInTheEmailAddressesDeleteList);

            // The delete runs only after all three checks pass, and the remaining result is
            // returned with 200.
            var emailAddrs = _o365PFTrans.DeletePublicFolderEmailAddresses(CurrentUser.ApiUserId, pfDet.OrganizationId ?? 0, publicFolderId, mbxDet.EmailAddresses);

            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.OK,
                Content = ObjectContent(HttpStatusCode.OK, emailAddrs, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Gets public folder forwarding address based on supplied public folder id
        /// </summary>
        /// <param name="publicFolderId">Valid public folder Id</param>
        /// <returns>Mailbox forwarding address details</returns>
        [HttpGet]
        [ValidateModel]
        [Route("{publicFolderId:int:min(1)}/forwarding-address")]
        public HttpResponseMessage GetPublicFolderForwardingAddress(int publicFolderId)
        {
            // A missing folder throws not-found, the same as the other reads.
            var fwdAddress = _o365PFTrans.GetPublicFolderForwardingAddress(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);

            if (fwdAddress == null || fwdAddress.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.OK,
                Content = ObjectContent(HttpStatusCode.OK, fwdAddress, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Supplies forwarding address to a public folder based on provided publicFolderId
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="input"></param>
        /// <returns>Mailbox forwarding address details</returns>
        [Route("{publicFolderId:int:min(1)}/forwarding-address")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365PublicFolder", "UpdatePublicFolderForwardingAddress", "publicFolderId", "")]
        public HttpResponseMessage UpdatePublicFolderForwardingAddress(int publicFolderId, ExchangePublicFolderForwardingDto input)
        {
            // This confirms the folder exists and supplies its organization id for the update.
            var fwdAddress = _o365PFTrans.GetPublicFolderForwardingAddress(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);

            if (fwdAddress == null || fwdAddress.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            // The stored organization id is used, and the updated forwarding details replace the
            // fetched ones in the response.
            fwdAddress = _o365PFTrans.UpdatePublicFolderForwardingAddress(CurrentUser.ApiUserId, fwdAddress.OrganizationId ?? 0, publicFolderId, input.ForwardingAddressId, input.DeliverToMailboxAndForward);

            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.OK,
                Content = ObjectContent(HttpStatusCode.OK, fwdAddress, RequestContext.GetResponseType())
            };
        }

        /// <summary>
        /// Enable or disable a public folder based on provided publicFolderId
        /// </summary>
        /// <param name="publicFolderId">Valid public folder id</param>
        /// <param name="pfDet"></param>
        /// <returns></returns>
        [Route("{publicFolderId:int:min(1)}/enable-disable")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365PublicFolder", "EnableDisablePublicFolder", "publicFolderId", "")]
        public HttpResponseMessage EnableDisablePublicFolder(int publicFolderId, ExchangePublicFolderEnableDisableDto pfDet)
        {
            // This confirms the folder exists and supplies its organization id.
            var mbxGenProp = _o365PFTrans.GetOffice365PublicFolderDetails(CurrentUser.ApiUserId, CurrentUser.OrganizationId, publicFolderId);
            if (mbxGenProp == null || mbxGenProp.PublicFolderId <= 0)
                _o365PFTrans.ThrowEntityNotFoundException(publicFolderId);

            // Only the IsEnabled flag from the input is applied, and the response is 204.
            _o365PFTrans.UpdatePublicFolderEnableDisableStatus(CurrentUser.ApiUserId, mbxGenProp.OrganizationId ?? 0, publicFolderId, pfDet.IsEnabled);
            return new HttpResponseMessage { StatusCode = HttpStatusCode.NoContent };
        }
    }
}
