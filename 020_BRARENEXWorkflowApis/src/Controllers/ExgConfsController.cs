/*
 * Exposes HTTP endpoints under the "exchange" route prefix for reading and changing Exchange
 * configuration: mailbox databases, public folder mailboxes, ActiveSync policies, Outlook Anywhere
 * settings and organization sync settings. Each action passes its route values and request body to
 * one of the three injected transaction services. It then turns the result into a response through
 * helpers inherited from BaseController: an OK response, a failure or warning response, or a
 * no-record response. List actions first take paging values and the caller's access and user
 * information from the base class, put them on the search DTO, and then query. The controller
 * holds no state beyond the services set in the constructor. Every action catches exceptions and
 * returns an error response, and most log the exception first.
 */
using System.Linq;
using System.Web.Http;
using System.Net.Http;
using System.Net;
using BRARENEX.Workflow.Apis.Results;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Attributes.Filters;

namespace BRARENEX.Workflow.Apis.Controllers
{
     /// <summary>
     /// RoutePrefix places every route below under "exchange/", and the class-level ValidateRights
     /// filter applies to every action in the controller.
     /// </summary>
     [RoutePrefix("exchange")]
    [ValidateRights]
    public class ExgConfsController : BaseController
    {
        /// <summary>
        /// The services are injected and assigned only in the constructor. Exchange commands and
        /// lookups go through _exchangeTransaction. Organization listing and sync updates go
        /// through _organizationTransaction.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IExgConfTransaction _exchangeTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;
      
       /// <summary>
       /// Each dependency is stored as given, with no null check, so a missing registration shows
       /// up only when an action uses that field.
       /// </summary>
       public ExgConfsController(IExgConfTransaction exchangeTransaction, IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction organizationTransaction)
        {
            _userPermTransaction = userPermTransaction;
            _exchangeTransaction = exchangeTransaction;
            _organizationTransaction = organizationTransaction;
        }

       #region "Exchange Mailbox Database"

       /// <summary>
       /// Get all Mailbox databases Server wise
       /// </summary>
       /// <param name="serverRoleId">ExchangeServerRoleId</param>
       /// <returns>List of exchange mailboxes</returns>
       [ValidateModel]
       [HttpGet]
       [Route("{serverRoleId:int:min(1)}/mailbox-databases")]
       [Route("{serverRoleId:int:min(1)}/mailbox-databases/{userId:int:min(0)}")]
       public HttpResponseMessage GetAllExgMailBoxesDB([FromUri] ExgMailboxDatabaseSearchDto searchDto, int serverRoleId, int userId = 0)
       {
           // Lists mailbox databases for one server role a page at a time. The search DTO is bound
           // from the query string, and its access, user and paging fields are filled here before
           // the query runs.
           try
           {
               // The result of ValidateRequest travels to the transaction layer as HasAccess
               // instead of stopping the request here.
               searchDto.HasAccess = ValidateRequest();
               // GetUserRight writes its out value into userId, replacing the value bound from the
               // route. That written value becomes DbUserId. The return value, id, is passed
               // separately to the query.
               int id = GetUserRight(true, out userId);
               searchDto.DbUserId = userId;
               // Paging comes from base-class properties rather than the query string. This action
               // uses CurntPageForMrbxDB, while the organization list uses CurntPage.
               searchDto.RecordsPerPage = PageSize;
               searchDto.CurntPage = CurntPageForMrbxDB;
            
               // The returned object carries the page of databases in MailboxDbs, and that list is
               // the one checked below.
               var mailboxes = _exchangeTransaction.GetAllExchangeMailboxDatabases(searchDto, serverRoleId, id);
               // The outcome of the request depends on the bool from FillCollection for this page:
               // false produces a no-record response, and true returns the whole result object.
               bool success = FillCollection(mailboxes.MailboxDbs, searchDto.CurntPage);

               return !success ? GetNoRecordFoundResp() : GetOKReponse(mailboxes);
           }
           catch (System.Exception ex)
           {
               // The exception is logged, and its message goes back to the client with status 400
               // (BadRequest).
               LogManager.LogError(ex);
               return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
           }
       }

       /// <summary>
       /// Assigns mailbox databases to a user. The route requires userId to be at least 1. The
       /// Audit attribute names "userId" as the value to record for this action.
       /// </summary>
       [ValidateModel]
       [HttpPost]
       [Audit("ExgConfs", "AssignMailBoxDB2User", "userId", "")]
       [Route("mailbox-databases/{userId:int:min(1)}/assign")]
       public HttpResponseMessage AssignMailBoxDB2User(int userId,AssignExgMailboxDatabasesDto input)
       {
           HttpResponseMessage actionResult;
           try
           {
               // The transaction returns a count of affected records. Any positive count is
               // returned in the OK response. Zero or a negative count produces a warning with the
               // NoRecordUpdated message instead of an error.
               int recordAffected = _exchangeTransaction.UpdateExchangeMailboxDatabaseDetail(userId, input);
               actionResult = recordAffected > 0 ? GetOKReponse(recordAffected) : GetWarningResponse(ResponseHelper.NoRecordUpdated);
               return actionResult;
           }
           catch (System.Exception ex)
           {
               BRARENEX.Common.Logging.LogManager.LogError(ex);
               return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
           }

       }

        
        /// <summary>
        /// Add Mailbox Database
        /// </summary>
        /// <param name="serverRoleId">ExchangeServerRoleId</param>
       /// <param name="mailboxDto"></param>
        /// <returns>status</returns>
        [ValidateModel]
        [HttpPost]
        [Route("{serverRoleId:int:min(1)}/mailbox-databases")]
       [Audit("ExgConfs", "AddExgMailboxDatabase", "", "mailboxDto.MailboxDatabaseName")]
       public HttpResponseMessage AddExgMailboxDatabase(int serverRoleId, ExgAddMailboxDatabaseDto mailboxDto)
        {
            try
            {
                // Runs the add-database command against the server role. Success returns an OK
                // response with no body, and false returns a failure status.
                bool success = _exchangeTransaction.ExecuteCmdExgAddMailboxDatabase(serverRoleId, mailboxDto);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {

                LogManager.LogError(ex);
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }

        /// <summary>
        /// Update Mailbox Database
        /// </summary>
       /// <param name="serverRoleId">ExchangeServer Role Id</param>
       /// <param name="pfMailboxDto"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("ExgConfs", "UpdateExgMailboxDatabase", "", "mailboxDto.MailboxDatabaseName")]
        [Route("{serverRoleId:int:min(1)}/mailbox-databases")]
        [HttpPut]

        public HttpResponseMessage UpdateExgMailboxDatabase(int serverRoleId, ExgUpdateMailboxDatabaseDto pfMailboxDto)
        {
            try
            {
                // Updates an existing mailbox database on the server role. The bool result picks
                // between OK and failure in the same way as the add action.
                bool success = _exchangeTransaction.ExecCmdUpdateMailboxDatabase(serverRoleId, pfMailboxDto);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {

                LogManager.LogError(ex);
                return CreateExceptionResp(ex);
            }
        }


        /// <summary>
        /// To delete mailbox database
        /// </summary>
        /// <param name="serverRoleId">ExchangeServerRoleID</param>
        /// <param name="mailboxDatabaseName">Mailbox Database Name</param>
        /// <returns></returns>
        [Audit("ExgConfs", "DeleteExgMailboxDatabase", "", "mailboxDatabaseName")]
        [HttpDelete]
        [Route("{serverRoleId:int:min(1)}/mailbox-databases/{mailboxDatabaseName}")]
        public HttpResponseMessage DeleteExgMailboxDatabase(int serverRoleId, string mailboxDatabaseName)
        {
            try
            {
               // The database name comes straight from the URL segment. A false result means the
               // delete command did not succeed.
               bool success= _exchangeTransaction.ExecCmdDeleteMailboxDatabase(serverRoleId, mailboxDatabaseName);
               return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);
            }
            catch (System.Exception ex)
            {
                return CreateExceptionResp(ex);
            }
        }


        #endregion
        #region "PF MailBoxes"


        /// <summary>
        /// GetPfMailboxes
        /// </summary>
        /// <param name="serverRoleId">ExchangeServerRoleId</param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{serverRoleId:int:min(0)}/public-folder-mailboxes/{userId:int:min(0)}")]
        [Route("{serverRoleId:int:min(0)}/public-folder-mailboxes")]
        public HttpResponseMessage GetAllExgPfMailBoxes(int serverRoleId, int userId = 0)
        {
            try
            {
               
                // This route accepts serverRoleId 0 (min(0)), while the write routes for public
                // folder mailboxes require at least 1. The userId bound from the route is replaced
                // by GetUserRight's out value, and only its return value, id, is passed on.
                int id = GetUserRight(true, out userId);
               
                var result = _exchangeTransaction.GetExgPfMailBoxes(serverRoleId, id);
                // A null result and an empty list both produce the no-record response, so callers
                // cannot tell them apart.
                return (result == null || result.Count == 0) ? GetNoRecordFoundResp() : GetOKReponse(result);
            }
            catch (System.Exception ex)
            {
                return CreateExceptionResp(ex);
            }

        }


        [Audit("ExgConfs", "AddExgPfMailBox", "", "pfMailboxDto.PfMailboxName")]
        [Route("{serverRoleId:int:min(1)}/public-folder-mailboxes")]
        [ValidateModel]
        [HttpPost]
        public HttpResponseMessage AddExgPfMailBox(int serverRoleId, ExchangePfMailboxDto pfMailboxDto)
        {
            try
            {
                // userId is set to 0 only to supply the out argument, and GetUserRight writes the
                // real value into it.
                var userId = 0;
                
                GetUserRight(true, out userId);
                // The add command runs first. The next step depends on its bool result.
                bool success = _exchangeTransaction.ExecCmdAddPfMailbox(serverRoleId, pfMailboxDto);
                if (success)
                {
                    // After a successful add, the new mailbox gets Editor permission on the parent
                    // folder named in the DTO.
                    _exchangeTransaction.ExecCmdForPermissionOnFolder(serverRoleId, pfMailboxDto.PfMailboxName, pfMailboxDto.PfParentFolder, PermissionLevelType.Editor);
                }
                else //if failed, we should remove from db 
                {
                    // On failure, the mailbox is deleted by name for this server role so no
                    // partial entry remains.
                    _exchangeTransaction.DeletePfMailbox(serverRoleId, pfMailboxDto.PfMailboxName);
                }
                // The response reflects only the add result. The permission or cleanup call does
                // not change it, but an exception from either call goes to the catch below.
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {

                LogManager.LogError(ex);
                return CreateExceptionResp(ex);
            }
        }

        /// <summary>
        /// To update Mailbox according to pfMailboxDto
        /// </summary>
        /// <param name="serverRoleId"></param>
        /// <param name="pfMailboxDto"></param>
        /// <returns></returns>
        [HttpPut]
        [ValidateModel]
        [Audit("ExgConfs", "UpdateExgPfMailBox", "", "pfMailboxDto.PfMailboxName")]
        [Route("{serverRoleId:int:min(1)}/public-folder-mailboxes")]

        public HttpResponseMessage UpdateExgPfMailBox(int serverRoleId, UpdateExchangePfMailboxDto pfMailboxDto)
        {
            try
            {
                var userId = 0;
                
                GetUserRight(true, out userId);
                // Sends the whole update DTO to the update command. The DTO's fields decide which
                // settings change.
                bool success = _exchangeTransaction.ExecCmdUpdatePfMailbox(serverRoleId, pfMailboxDto);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {

                LogManager.LogError(ex);
                return CreateExceptionResp(ex);
            }
        }


        /// <summary>
        /// Delete PF Mailbox
        /// </summary>
        /// <param name="serverRoleId">ExchangeServerRoleId</param>
        /// <param name="pfMailboxName">PF Mailbox Name</param>
        /// <returns>status</returns>
         [Audit("ExgConfs", "DeleteExgPfMailBox", "", "pfMailboxName")]
        [HttpDelete]
        [Route("{serverRoleId:int:min(1)}/public-folder-mailboxes/{pfMailboxName}")]
        public HttpResponseMessage DeleteExgPfMailBox(int serverRoleId, string pfMailboxName)
        {
            bool success;
            try
            {
               // The mailbox to delete is identified only by the name from the URL, together with
               // the server role.
               success= _exchangeTransaction.ExecCmdDeletePfMailbox(serverRoleId, pfMailboxName);
               return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);
            }
            catch (System.Exception ex)
            {
                return CreateExceptionResp(ex);
            }
        }

         /// <summary>
        ///To Assign PF Mailbox To Users 
        /// </summary>
         [HttpPut]
         [Audit("ExgConfs", "AssignExgPfMailBoxes", "", "pfMailboxDto.UserId")]
         [Route("{serverRoleId:int:min(1)}/public-folder-mailboxes/assign")]
        public HttpResponseMessage AssignExgPfMailBoxes(int serverRoleId, AssignExchangePfMailboxDto pfMailboxDto)
        {
            try
            {
                // The info logs bracket the steps, recording the start, the user id written by
                // GetUserRight, and the command's result.
                LogManager.LogInfo("Started assign pf mailboxes ...");
                var userId = 0;
                
                GetUserRight(true, out userId);

                 LogManager.LogInfo("GetUserRight(true, out uid);" + userId);
                // The assign command takes the whole DTO. Its bool result picks between OK and
                // failure, like the other write actions.
                bool success = _exchangeTransaction.ExecCmdAssignPfMailbox(serverRoleId, pfMailboxDto);
                LogManager.LogInfo("success" + success);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {

                LogManager.LogError(ex);
                return CreateExceptionResp(ex); ;
            }
        }

        #endregion

        #region "Exchange ActiveSync Policies"
        [Route("{serverRoleId:int:min(1)}/activesync-policies")]
        [HttpGet]

        public HttpResponseMessage ActiveSyncPolicies([FromUri]int serverRoleId)
        {
            try
            {
                // Any() runs on the returned collection, so a null result throws and goes to the
                // catch. An empty collection is treated as a failure with an empty message, not as
                // a no-record response.
                var policies = _exchangeTransaction.GetActiveSyncPolicies(serverRoleId);
                bool success = policies.Any();
                return success? GetResponse(policies):GerErrorResponse(ResponseStatus.failure, string.Empty);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex); ;
            }
        }

        /// <summary>
        /// Adds an ActiveSync policy built from the validated DTO. The Audit attribute records the
        /// policy name.
        /// </summary>
        [Route("{serverRoleId:int:min(1)}/activesync-policies")]
        [ValidateModel]
        [Audit("ExgConfs", "AddActiveSyncPolicy", "", "policyDto.Name")]
        [HttpPost]
        public HttpResponseMessage AddActiveSyncPolicy(int serverRoleId, ActiveSyncPolicyDto policyDto)
        {
            try
            {
                bool success = _exchangeTransaction.ExecCmdAddActiveSyncPolicy(serverRoleId, policyDto);
                return success ?  GetOKReponse(): GerErrorResponse(ResponseStatus.failure) ;

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex); ;
            }
        }

        /// <summary>
        /// To update the AsyncPolicy
        /// </summary>
        /// <param name="serverRoleId"></param>
        /// <param name="policyDto"></param>
        /// <returns></returns>
        [Audit("ExgConfs", "UpdateActiveSyncPolicy", "", "policyDto.Name")]
        [Route("{serverRoleId:int:min(1)}/activesync-policies")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage UpdateActiveSyncPolicy(int serverRoleId, ActiveSyncPolicyDto policyDto)
        {
            try
            {
                // Uses the same DTO type as the add action. Success or failure comes from the
                // update command's bool.
                bool success = _exchangeTransaction.ExecCmdUpdateActiveSyncPolicy(serverRoleId, policyDto);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure) ;

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex); ;
            }
        }


        /// <summary>
        /// Makes one policy the default. Only the Name from the body is passed to the command, so
        /// other fields in DefaultASyncPolicyDto are not used here.
        /// </summary>
        [Route("{serverRoleId:int:min(1)}/activesync-policies/set-default")]
        [ValidateModel]
        [HttpPut]
        [Audit("ExgConfs", "SetDefaultActiveSyncPolicy", "","policyDto.Name")]
        public HttpResponseMessage SetDefaultActiveSyncPolicy(int serverRoleId, DefaultASyncPolicyDto policyDto)
        {
            try
            {
                bool success = _exchangeTransaction.ExecCmdDefaultActiveSyncPolicy(serverRoleId, policyDto.Name);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex);
            }
        }


        /// <summary>
        /// Deletes the policy named in the URL on the given server role. The bool result picks
        /// between OK and failure.
        /// </summary>
        [HttpDelete]
        [Route("{serverRoleId:int:min(1)}/activesync-policies/{policyName}")]
        [Audit("ExgConfs", "DeleteActiveSyncPolicy", "", "policyName")]
        public HttpResponseMessage DeleteActiveSyncPolicy(int serverRoleId, string policyName)
        {
            try
            {
                bool success = _exchangeTransaction.ExecCmdDeleteActiveSyncPolicy(serverRoleId, policyName);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex);
            }
        }


        /// <summary>
        /// Get ASync Policy Detail
        /// </summary>
        /// <param name="serverRoleId">ExchangeServer Role Id</param>
        /// <param name="policyName">policy Name</param>
        /// <returns></returns>
        [Route("{serverRoleId:int:min(1)}/activesync-policies/{policyName}")]
        [HttpGet]
        public HttpResponseMessage GetActiveSyncPolicy(int serverRoleId, string policyName)
        {
            try
            {
                // Whether the policy was found is decided by PolicyDetail. When it is null the
                // response is a failure, otherwise the whole result is returned.
                var result = _exchangeTransaction.GetActiveSyncPolicyDetail(serverRoleId, policyName);
                return (result.PolicyDetail == null) ? GerErrorResponse(ResponseStatus.failure) : GetResponse(result);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex);
            }
        }

        #endregion

        #region "Outlook Anywhere"

        /// <summary>
        /// Outlook anywhere servers list
        /// </summary>
        /// <param name="serverRoleId">ExchangeServer Role Id</param>
        /// <param name="casServer"></param>
        /// <returns></returns>
        [Route("{serverRoleId:int:min(1)}/outlook-anywhere/{casServer}")]
        [Route("{serverRoleId:int:min(1)}/outlook-anywhere")]   
        [HttpGet]
        public HttpResponseMessage GetOutlookAnywhereServers(int serverRoleId, string casServer = "")
        {
            try
            {
                // When the request uses the shorter route, casServer keeps its default of an empty
                // string and is passed on like that.
                var result = _exchangeTransaction.GetExgOutlookAnywhereServers(serverRoleId, casServer);
                // A null result and an empty OutlookAnywhereSettingsList both produce the
                // no-record response. Otherwise the full result object is returned.
                return (result == null || result.OutlookAnywhereSettingsList.Count == 0) ? GetNoRecordFoundResp() : GetOKReponse(result);
            }
            catch (System.Exception ex)
            {
                return CreateExceptionResp(ex);
            }
        }

        /// <summary>
        /// Update Outlook Anywhere
        /// </summary>
        /// <param name="serverRoleId">ExchangeServer Role Id</param>
        /// <param name="outlookAnywhr"></param>
        /// <returns></returns>
        [Route("{serverRoleId:int:min(1)}/outlook-anywhere")]
        [HttpPut]
        public HttpResponseMessage UpdateOutlookAnywhere(int serverRoleId, OutlookAnywhrDto outlookAnywhr)
        {
            try
            {
                // Sends the Outlook Anywhere settings DTO to the configure command for the server
                // role. Its bool picks between OK and failure.
                bool success = _exchangeTransaction.ExecCmdConfigureOutlookAnywhere(serverRoleId, outlookAnywhr);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return CreateExceptionResp(ex); ;
            }
        }

        #endregion

        #region "Exchange Organizations"

         /// <summary>
         /// Lists organizations with their sync settings, using paging values from the base class.
         /// </summary>
         [HttpGet]
        [ValidateModel]
        [Route("organizations-settings")]
        public HttpResponseMessage GetAllExchangeOrganizations([FromUri] OrganizationSyncSearchDto orgSearch)
        {
            // Model binding can leave a [FromUri] complex parameter null when the query string has
            // none of its fields. A new DTO is created so the access and paging properties below
            // can be set.
            orgSearch = orgSearch ?? new OrganizationSyncSearchDto();
            try
            {
                // The success variable is reused. It first holds the access result passed to the
                // query as UserPermissionAccess, and it is then overwritten with FillCollection's
                // result.
                var success = ValidateRequest();
                orgSearch.UserPermissionAccess = success;
                orgSearch.CurntPage = CurntPage;
                orgSearch.RecordsPerPage = PageSize;
                OrganizationSyncCollectionDto orgDtoList = _organizationTransaction.GetAllExchangeOrganizations(orgSearch);
                // Only the bool from FillCollection decides between no-record and OK for the
                // organization list.
                success = FillCollection(orgDtoList.Organizations, orgSearch.CurntPage);
                return !success ? GetNoRecordFoundResp() : GetOKReponse(orgDtoList);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }

         /// <summary>
         /// The route Name lets other code build a link to this action by name. organizationId may
         /// be 0 here, while the write routes below require at least 1.
         /// </summary>
         [Route("organizations-settings/{organizationId:int:min(0)}", Name="GetOrganizationSyncDetails")]
        [HttpGet]
        public HttpResponseMessage GetOrganizationSyncDetails(int organizationId)
        {
            try
            {
                // A null detail produces the no-record response, and any other value is returned
                // as is.
                OrganizationSyncDetailDto orgSyncDetail = _exchangeTransaction.GetOrganizationSyncDetails(organizationId);
                 return orgSyncDetail != null ? GetOKReponse(orgSyncDetail) : GetNoRecordFoundResp();

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }


         /// <summary>
         /// Saves the mailbox database chosen for an organization. Unlike the two actions below, it
         /// passes organizationId as a separate argument rather than writing it into the DTO.
         /// </summary>
         [HttpPut]
         [Route("organizations-settings/{organizationId:int:min(1)}")]
         public HttpResponseMessage SaveSyncMailboxDatabase(int organizationId, ExgUpdateOrganizationADSyncDto input)
        {
            try
            {
                var userId = 0;
              
                // GetUserRight runs before the save. userId only receives its out value.
                GetUserRight(true, out userId);

                // Success or failure comes only from SaveOrganizationDatabase's bool result.
                bool success = _organizationTransaction.SaveOrganizationDatabase(organizationId, input);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }

         /// <summary>
         /// Updates the resource sync status of one organization, using the same DTO type as the
         /// save and AD sync actions.
         /// </summary>
         [HttpPut]
         [Route("organizations-settings/{organizationId:int:min(1)}/resource-sync")]
         public HttpResponseMessage UpdateResourceSyncStatus(int organizationId, ExgUpdateOrganizationADSyncDto input)
        {
            try
            {
                var userId = 0;
                
                GetUserRight(true, out userId);

                // The route id is written over any OrganizationId in the body, so the URL decides
                // which organization is updated.
                input.OrganizationId = organizationId;
                bool success = _organizationTransaction.UpdateResourceSyncStatus(input);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);

            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }

         /// <summary>
         /// Updates the AD sync status and follows the same steps as the resource sync action, with
         /// a different transaction call.
         /// </summary>
         [HttpPut]
         [Route("organizations-settings/{organizationId:int:min(1)}/ad-sync")]
         public HttpResponseMessage UpdateADSyncStatus(int organizationId, ExgUpdateOrganizationADSyncDto input)
        {
            try
            {
                var userId = 0;
                
                GetUserRight(true, out userId);

                // As with resource sync, the URL's organizationId replaces the body value before
                // the update runs.
                input.OrganizationId = organizationId;
                bool success = _organizationTransaction.UpdateADSyncStatus(input);
                return success ? GetOKReponse() : GerErrorResponse(ResponseStatus.failure);
            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }

        #endregion
    }
}
