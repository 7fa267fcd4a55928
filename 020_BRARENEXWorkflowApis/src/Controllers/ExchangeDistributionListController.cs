/*
 * Exposes HTTP endpoints under exchange/distribution-lists for creating, reading and deleting
 * Exchange distribution lists and for editing their administrators, members, accepted, rejected
 * and send-on-behalf senders, email addresses and properties. Each action reads the caller from
 * CurrentUser where it needs to, forwards route, body or query values to the injected
 * IExchangeDistributionListTransaction, and wraps the result in an HttpResponseMessage.
 * ExchangeDistributionListException becomes a 500 response in every action, and the email-address
 * and property actions also map ExchangeServerException to 500; any other exception leaves the
 * action uncaught. Each id-based route requires an integer id of at least 1, so other values never
 * reach these actions. Only UpdateListSettings rejects input itself before delegating.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;


namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Exchange Distribution List is a collection of users.
    /// </summary>
    [RoutePrefix("exchange/distribution-lists")]
    [ValidateRights]
    public class ExchangeDistributionListController : BaseController
    {
        /// <summary>
        /// Injected collaborators. The constructor is the only place these readonly fields are
        /// assigned, so they cannot be replaced after construction.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        /// <summary>
        /// The transaction that every action in this controller delegates to; all distribution list
        /// reads and writes go through this one object.
        /// </summary>
        private readonly IExchangeDistributionListTransaction _exchangeDealer;
        private readonly IOrganizationTransaction _orgTransaction;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="exchangeDistributionListTransaction"></param>
        /// <param name="userPermTransaction"></param>
        /// <param name="orgTransaction"></param>
        public ExchangeDistributionListController(IExchangeDistributionListTransaction exchangeDistributionListTransaction, IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction)
        {
            // The dependencies are stored exactly as given, with no null checks, so a null
            // dependency would only surface as a NullReferenceException when an action first uses
            // that field.
            _exchangeDealer = exchangeDistributionListTransaction;
            _userPermTransaction = userPermTransaction;
            _orgTransaction = orgTransaction;
        }

        /// <summary>
        /// Adds the Exchange Distribution List
        /// </summary>
        /// <param name="input" type="BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto">Exchange Distribution List object</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="201">Created</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPost]
        [Route("")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "AddExchangeDistributionList", "", "input.DisplayName")]
        public HttpResponseMessage AddExchangeDistributionList(ExchangeDistributionListDto input)
        {
            // The try covers only the transaction call. A failure reported as
            // ExchangeDistributionListException is turned into a response instead of propagating
            // out of the action.
            try
            {
                // The whole CurrentUser object is passed here, while the other actions pass a
                // single id from it. The transaction therefore decides which of the caller's
                // details the new list records.
                var distributionList = _exchangeDealer.CreateExchangeDistributionList(input, CurrentUser);

                // A successful create answers 201 Created, with the object returned by the
                // transaction as the body.
                return Request.CreateResponse(System.Net.HttpStatusCode.Created, distributionList);
            }
            catch (ExchangeDistributionListException)
            {
                // Unlike most catches below, this one sends a bare 500 without the exception
                // message.
                return Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Gets all the Distribution List
        /// </summary>       
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage GetAllExchangeDistributionLists([FromUri]ExchangeDistributionListSearchDto searchDto)
        {
            // Query-string search for lists. Both null handling steps below run inside the try,
            // before the transaction is called.
            try
            {
                // Binding a complex type with [FromUri] can leave the parameter null when the
                // query string carries none of its fields. Creating an empty search object
                // prevents the property access below from throwing.
                if (searchDto == null)
                {
                    searchDto = new ExchangeDistributionListSearchDto();
                }

                // Without an explicit ownerId, the search is scoped to the caller. For example, a
                // GET with no query string reaches the transaction with OwnerId equal to
                // CurrentUser.Id, while a request that names an owner keeps that value.
                if (searchDto.OwnerId == null)
                {
                    searchDto.OwnerId = CurrentUser.Id;
                }

                // The caller's organization and Id are passed alongside the search, so the
                // transaction receives both the requested owner and who is asking. These can
                // differ when the query names another owner.
                var exchangeDistributionList = _exchangeDealer.GetAllExchangededDistributionLists(CurrentUser.OrganizationId, CurrentUser.Id, searchDto);

                // The transaction's result is returned as the 200 body, whether or not it contains
                // any lists.
                return Request.CreateResponse(HttpStatusCode.OK, exchangeDistributionList);
            }
            catch (ExchangeDistributionListException)
            {
                // Like the create action, this catch returns 500 without the message, while the
                // id-based actions below put e.Message in the body.
                return Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Gets the administrators of an Exchange Distribution List.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/administrator")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "GetExchangeDLAdministrator", "distributionlistsId", "")]
        public HttpResponseMessage GetExchangeListAdministrators(int distributionlistsId)
        {
            try
            {
                // CurrentUser is read once into a local, and only its Id is forwarded.
                var apiUser = CurrentUser;
                // The list id comes from the route, which already guarantees it is at least 1, and
                // it travels together with the caller's Id.
                var distributionListAdministrators = _exchangeDealer.GetExchangeListAdministrators(distributionlistsId, apiUser.Id);

                return Request.CreateResponse(HttpStatusCode.OK, distributionListAdministrators);
            }

            catch (ExchangeDistributionListException e)
            {
                // Transaction failures come back as 500 with the exception's message as the
                // response body. The remaining actions follow this same pattern.
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }
        /// <summary>
        /// Modifies the list of administrators of an Exchange Distribution List.
        /// </summary>
        /// <param name="adminsDto" type="BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionLisAdministratorsDto">Administrator of Excange Distribution List</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/administrator")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "AddExchangeListAdministrators", "distributionlistsId", "")]
        public HttpResponseMessage AddExchangeListAdministrators(int distributionlistsId, ExchangeDistributionLisAdministratorsDto adminsDto)
        {
            try
            {
                var apiUser = CurrentUser;
                // The list id comes from the route and the administrator set from the request
                // body. PUT on this route and the DELETE below share one URL and differ only by
                // HTTP verb.
                var distributionListAdministrators = _exchangeDealer.AddExchangeListAdministrators(distributionlistsId, adminsDto);

                // Whatever the transaction returns for the updated administrators becomes the 200
                // body.
                return Request.CreateResponse(HttpStatusCode.OK, distributionListAdministrators);
            }
            catch (ExchangeDistributionListException e)
            {

                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Removes the administrators from the Exchange Distribution list.
        /// </summary>
        /// <param name="adminsDto" type="BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionLisAdministratorsDto">Administrator of Excange Distribution List</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="204">no content</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistsId:int:min(1)}/administrator")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "RemoveExchangeListAdministrators", "distributionlistsId", "")]
        public HttpResponseMessage RemoveExchangeListAdministrators(int distributionlistsId, [FromBody] ExchangeDistributionLisAdministratorsDto adminsDto)
        {
            var apiuser = CurrentUser;
            try
            {
                // The removal uses the same route id and body DTO shape as the PUT above.
                var set = _exchangeDealer.RemoveExchangeListAdministrators(distributionlistsId, adminsDto);
                // On success, the transaction's return value is not sent back, and the response is
                // always 204 with an empty body.
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Gets the Exchange Distribution List.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistId:int:min(1)}", Name = "GetExchangeDLDetails")]
        public HttpResponseMessage GetExchangeDLDetails(int distributionlistId)
        {
            try
            {
                // No caller identity is passed here; only the route id reaches the transaction.
                // The route is named, so link generation elsewhere can refer to it by name.
                var data = _exchangeDealer.GetExchangeDLDetails(distributionlistId);
                return Request.CreateResponse(HttpStatusCode.OK, data);

            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Deletes the Exchange Distribution List
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistId:int:min(1)}")]
        [Audit("ExchangeDistributionList", "DeleteExchangeDistributionList", "distributionlistId", "")]
        public HttpResponseMessage DeleteExchangeDistributionList(int distributionlistId)
        {
            try
            {
                // Deletes the whole list using only the route id.
                _exchangeDealer.DeleteExchangeDistributionList(distributionlistId);
                // A successful delete answers 200 with no body, whereas the sub-resource DELETE
                // actions in this controller answer 204.
                return Request.CreateResponse(HttpStatusCode.OK);

            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Gets the members of the Exchange Distribution List
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/members", Name = "GetExchangeListMembers")]
        public HttpResponseMessage GetExchangeListMembers(int distributionlistsId)
        {
            try
            {
                // Members are fetched by list id alone. This route is also named, so links to the
                // member collection can be built from its name.
                var mailbox = _exchangeDealer.GetExchangeDistributionListMembers(distributionlistsId);
                return Request.CreateResponse(HttpStatusCode.OK, mailbox);

            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Adds and removes the members to the Exchange Distribution List
        /// </summary>
        /// <param name="membersDto" type="BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListMembersDto">Exchange Distribution List Members</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/members")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "UpdateExchangeListMembers", "distributionlistsId", "")]
        public HttpResponseMessage UpdateExchangeListMembers(int distributionlistsId, ExchangeDistributionListMembersDto membersDto)
        {

            try
            {
                // One PUT carries both additions and removals in membersDto, and the transaction
                // applies them together. Its result is returned as the 200 body.
                var resp = _exchangeDealer.UpdateExchangeDistributionListMembers(distributionlistsId, membersDto);
                return Request.CreateResponse(HttpStatusCode.OK, resp);

            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Removes the exhchange list members
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List Member</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="204">no content</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistsId:int:min(1)}/members")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "RemoveListExchangeListMembers", "distributionlistsId", "")]
        public HttpResponseMessage RemoveListExchangeListMembers(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
        {
            try
            {
                // Only RecipientId is taken from the body DTO and passed on. The transaction's
                // result is kept in a local but not sent, and success answers 204.
                var dataset = _exchangeDealer.RemoveExchangeListMembers(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Gets the list of accepted senders.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        public HttpResponseMessage GetListAcceptedSenders(int distributionlistsId)
        {
            try
            {
                // Accepted senders, rejected senders and send-on-behalf users each follow the same
                // GET, PUT and DELETE trio on their own sub-route. All of them are keyed only by
                // list id and the RecipientId from the body.
                var resp = _exchangeDealer.GetExchangeDistributionListAcceptedSenders(distributionlistsId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Adds the list accepted senders
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List Accepted sender</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "AddListAcceptedSenders", "distributionlistsId", "")]
        public HttpResponseMessage AddListAcceptedSenders(int distributionlistsId, ExchangeRecipientListDto listDet)
        {
            try
            {
                // PUT adds the recipients named by listDet.RecipientId to the accepted senders and
                // returns the transaction's result with 200.
                var resp = _exchangeDealer.AddExchangeDistributionListAcceptedSenders(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        ///Removes the list accepted senders
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List Accepted sender</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="204">no content</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistsId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "RemoveListAcceptedSenders", "distributionlistsId", "")]
        public HttpResponseMessage RemoveListAcceptedSenders(int distributionlistsId, [FromBody]ExchangeRecipientListDto listDet)
        {
            try
            {
                // Removal discards any return value from the transaction and answers 204 with an
                // empty body on success.
                _exchangeDealer.RemoveExchangeDistributionListAcceptedSenders(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Gets the list of Rejected senders.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/rejected-senders")]
        public HttpResponseMessage GetListRejectedSenders(int distributionlistsId)
        {
            try
            {
                // Rejected senders mirror the accepted-sender actions; only the transaction method
                // differs. The result is returned as the 200 body.
                var resp = _exchangeDealer.GetExchangeDistributionListRejectedSenders(distributionlistsId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }
        /// <summary>
        /// Adds the list rejected senders
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List Rejected sender</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/rejected-senders")]
        [Audit("ExchangeDistributionList", "AddListRejectedSenders", "distributionlistsId", "")]
        [ValidateModel]
        public HttpResponseMessage AddListRejectedSenders(int distributionlistsId, ExchangeRecipientListDto listDet)
        {
            try
            {
                // Adds the RecipientId entries to the rejected senders, with the transaction's
                // result as the 200 body.
                var resp = _exchangeDealer.AddExchangeDistributionListRejectedSenders(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Removes the list rejected senders
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List Rejected sender</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="204">no content</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistsId:int:min(1)}/rejected-senders")]
        [Audit("ExchangeDistributionList", "RemoveListRejectedSenders", "distributionlistsId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveListRejectedSenders(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
        {
            try
            {
                // Removes the RecipientId entries from the rejected senders. Success is 204, and a
                // list-layer failure is 500 with its message.
                _exchangeDealer.RemoveExchangeDistributionListRejectedSenders(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Gets the list of SendOnBehalf users.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
        [ValidateModel]
        public HttpResponseMessage GetListSendOnBehalfUsers(int distributionlistsId)
        {
            try
            {
                // Reads the users allowed to send on behalf of the list, by list id alone.
                var resp = _exchangeDealer.GetExchangeDistributionListSendOnBehalfUsers(distributionlistsId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Adds the list send on behalf users
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List send on behalf users</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "AddListSendOnBehalfUsers", "distributionlistsId", "")]
        public HttpResponseMessage AddListSendOnBehalfUsers(int distributionlistsId, ExchangeRecipientListDto listDet)
        {
            try
            {
                // Adds the RecipientId entries as send-on-behalf users and returns the
                // transaction's result with 200.
                var resp = _exchangeDealer.AddExchangeDistributionListSendOnBehalfUsers(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Removes the list send on behalf users
        /// </summary>
        /// <param name="listDet" type="BRARENEX.Workflow.Apis.Models.ExchangeServer.ExchangeRecipientListDto">Exchange Distribution List send on behalf users</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="204">no content</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
        [Audit("ExchangeDistributionList", "RemoveListSendOnBehalfUsers", "distributionlistsId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveListSendOnBehalfUsers(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
        {
            try
            {
                // Removes the RecipientId entries from the send-on-behalf users; success answers
                // 204 with no body.
                _exchangeDealer.RemoveExchangeDistributionListSendOnBehalfUsers(distributionlistsId, listDet.RecipientId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

            }
        }

        /// <summary>
        /// Gets all the email address of the exchange distribution list.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/email-addresses")]
        [ValidateModel]
        public HttpResponseMessage GetListEmailAddresses(int distributionlistsId)
        {
            try
            {
                // From here on, the email-address and property actions pass CurrentUser.ApiUserId
                // rather than CurrentUser.Id. They also catch ExchangeServerException, which the
                // earlier actions leave uncaught.
                var resp = _exchangeDealer.GetListEmailAddresses(CurrentUser.ApiUserId, distributionlistsId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeServerException ese)
            {
                // Failures from the Exchange server layer and from the distribution list layer
                // produce the same response: 500 with the exception message as the body.
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        /// <summary>
        /// Add the email address to the distribution list
        /// </summary>
        /// <param name="listDet">Email address</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPost]
        [Route("{distributionlistsId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "AddListEmailAddress", "distributionlistsId", "")]
        public HttpResponseMessage AddListEmailAddress(int distributionlistsId, AddRecipientEmailAddressDto listDet)
        {
            try
            {
                // POST adds the single address in listDet.EmailAddress. Success answers 200 with
                // no body, since the call's result is not used.
                _exchangeDealer.AddListEmailAddress(CurrentUser.ApiUserId, distributionlistsId, listDet.EmailAddress);
                return Request.CreateResponse(HttpStatusCode.OK);
            }
            catch (ExchangeServerException ese)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        /// <summary>
        /// Delete the distribution list email address
        /// </summary>
        /// <param name="listDet">Email address</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="204">no content</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpDelete]
        [Route("{distributionlistsId:int:min(1)}/email-addresses")]
        [Audit("ExchangeDistributionList", "DeleteListEmailAddress", "distributionlistsId", "")]
        [ValidateModel]
        public HttpResponseMessage DeleteListEmailAddress(int distributionlistsId, [FromUri] DeleteRecipientEmailAddressDto listDet)
        {
            try
            {
                // The addresses to delete are bound from the query string through [FromUri] rather
                // than from the body, and the DTO's EmailAddresses value is forwarded as is.
                // Success answers 204.
                _exchangeDealer.DeleteListEmailAddress(CurrentUser.ApiUserId, distributionlistsId, listDet.EmailAddresses);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (ExchangeServerException ese)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        /// <summary>
        /// Set the email address as primary
        /// </summary>
        /// <param name="listDet">Email address</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "SetListPrimaryEmailAddress", "distributionlistsId", "")]
        public HttpResponseMessage SetListPrimaryEmailAddress(int distributionlistsId, SetRecipientPrimaryEmailAddressDto listDet)
        {
            try
            {
                // PUT on the email-addresses route makes the given address primary. The same URL
                // serves GET, POST, PUT and DELETE, and Web API selects the action by HTTP verb.
                _exchangeDealer.SetListPrimaryEmailAddress(CurrentUser.ApiUserId, distributionlistsId, listDet.EmailAddress);
                return Request.CreateResponse(HttpStatusCode.OK);
            }
            catch (ExchangeServerException ese)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }


        /// <summary>
        /// Gets the distribution list properties.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/properties")]
        [ValidateModel]
        public HttpResponseMessage GetListProperties(int distributionlistsId)
        {
            try
            {
                // Reads the list's properties using the caller's ApiUserId and returns them as the
                // 200 body.
                var resp = _exchangeDealer.GetListProperties(CurrentUser.ApiUserId, distributionlistsId);
                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeServerException ese)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        /// <summary>
        /// Updates the distribution list settings
        /// </summary>
        /// <param name="listDet">Distribution list properties</param>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpPut]
        [Route("{distributionlistsId:int:min(1)}/properties")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "UpdateListSettings", "distributionlistsId", "")]
        public HttpResponseMessage UpdateListSettings(int distributionlistsId, ExchangeDistributionListAdvancePropertiesDto listDet)
        {
            // The size checks sit inside the try on purpose, so the exceptions they throw reach
            // the catch blocks below.
            try
            {

                // The size checks run before the transaction, so a rejected value never reaches
                // it. A null MaxReceiveSize skips the check entirely.
                if (listDet.MaxReceiveSize != null)
                {
                    // Accepted values are 0 or 2000 and above; anything strictly between is
                    // rejected. For example, 1500 satisfies both comparisons and throws, while 0
                    // and 2000 each fail one comparison and pass. Negative values fail the first
                    // comparison and also pass.
                    if (listDet.MaxReceiveSize > 0 && listDet.MaxReceiveSize < 2000)
                    {
                        // Throwing inside the try lands in the ExchangeDistributionListException
                        // catch below. The caller therefore receives 500 with this error's message
                        // as the body.
                        throw new ExchangeDistributionListException(ExceptionCodes.ExchangeDistributionListExceptionCodes.MaxReceiveSizeSholudBe0OrBetween2_1024, Error.ExchangeDistributionList.UpdateListSettings.MaxReceiveSizeSholudBe0OrBetween2_1024);
                    }
                }

                if (listDet.MaxSendSize != null)
                {
                    // Same bounds as MaxReceiveSize. Null skips the check, 0 and values of 2000 or
                    // more pass, and values from 1 to 1999 throw.
                    if (listDet.MaxSendSize > 0 && listDet.MaxSendSize < 2000)
                    {
                        throw new ExchangeDistributionListException(ExceptionCodes.ExchangeDistributionListExceptionCodes.MaxReceiveSizeSholudBe0OrBetween2_1024, Error.ExchangeDistributionList.UpdateListSettings.MaxSendSizeSholudBe0OrBetween2_1024);
                    }
                }

                // The full settings DTO is forwarded with the caller's ApiUserId only after both
                // checks pass. The transaction's result becomes the 200 body.
                var resp = _exchangeDealer.UpdateListSettings(CurrentUser.ApiUserId, distributionlistsId, listDet);

                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }
            catch (ExchangeServerException ese)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
            }
            catch (ExchangeDistributionListException e)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }
        /// <summary>
        /// Gets the list of Exchange distribution list
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     
        [HttpGet]
        [Route("by-administrator")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "GetExchangeListsByAdministrator", "", "")]
        public HttpResponseMessage GetExchangeListsByAdministrator([FromUri] GetExchangeDistributionListByAdministratorDto administratorDto)
        {
            // A request with no query string can bind the DTO as null. Defaulting it before the
            // try means AdministratorAdId and OwnerId are read from an empty object instead of
            // throwing.
            administratorDto = administratorDto ?? new GetExchangeDistributionListByAdministratorDto();
            try
            {
                var apiuser = CurrentUser;
                // Both query values are passed through unchanged, together with the caller's
                // organization and Id. Unlike GetAllExchangeDistributionLists, an absent OwnerId
                // is not replaced with the caller's id here.
                var data = _exchangeDealer.GetExchangeListsByAdministrator(administratorDto.AdministratorAdId, administratorDto.OwnerId, apiuser.OrganizationId, apiuser.Id);
                return Request.CreateResponse(HttpStatusCode.OK, data);

            }
            catch (ExchangeDistributionListException e)
            {
                // List-layer failures become 500 with the message; other exception types are not
                // caught by this action.
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        /// <summary>
        /// Determines whether user distribution list member is.
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        /// <response code="200">OK</response>
        /// <response code="400">BadRequest</response>
        /// <response code="401">Unauthorized</response>  
        /// <response code="500">InternalServerError</response>     

        [HttpGet]
        [Route("{distributionlistsId:int:min(1)}/is-member")]
        [ValidateModel]
        [Audit("ExchangeDistributionList", "GetExchangeListsByAdministrator", "distributionlistsId", "")]
        public HttpResponseMessage IsUserDistributionListMember(int distributionlistsId, [FromUri]IsUserListMemberDto memberDto)
        {
            try
            {
                var apiuser = CurrentUser;
                // The arguments run in this order: the caller's Id, then the route list id, then
                // the OwnerId from the query. The transaction's answer is returned as the 200
                // body.
                var data = _exchangeDealer.IsUserDistributionListMember(apiuser.Id, distributionlistsId, memberDto.OwnerId);
                return Request.CreateResponse(HttpStatusCode.OK, data);

            }
            catch (ExchangeDistributionListException e)
            {
                // As in the other actions, a list-layer failure becomes 500 with its message as
                // the body.
                return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
            }
        }

    }
}
