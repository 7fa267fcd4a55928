/*
 * Serves the ticket HTTP API under the tickets prefix, and category management under
 * panel-conf/tickets/categories, which a leading ~/ keeps outside that prefix. Every action makes
 * one call to ITicketTransaction and turns the result into a response. Ticket actions also pass a
 * user id taken from BaseController, either ApiUserId or ConditionalApiUserId; category actions
 * pass none. Where an action checks the result, a null object or a false flag becomes 404, and
 * anything else is returned with 200 or 201 through CreateResponse.
 */
using AutoMapper;
using BRARENEX.Workflow.Apis.Attributes;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Response;
using BRARENEX.Workflow.Apis.Models.Ticket;
using BRARENEX.Workflow.Apis.Transactions.Helper;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
 
using System.Net;
using System.Net.Http;
using BRARENEX.Workflow.Apis.Models.BillingConfig;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///Ticket Controller belonged to public module which defined all action methods related with ticket like GetAllTickets
    [RoutePrefix("tickets")]
    [ValidateRights]
    public class TicketsController : BaseController
    {
        #region Fields

        private readonly IUserPermissionsTransaction _adminPermTransaction;
        /// <summary>
        /// Every action in this controller goes through this transaction for tickets, replies,
        /// categories and attachments.
        /// </summary>
        private readonly ITicketTransaction _ticketsTransaction;
        private readonly IEmailHelperTransaction _emailTransaction;
        private readonly IUserTransaction _userTransaction;
        #endregion
        
        #region Constructor
        /// <summary>
        /// All four dependencies arrive through the constructor, so Web API must have a dependency
        /// resolver that can supply them.
        /// </summary>
        public TicketsController(IUserPermissionsTransaction userPermTransaction, ITicketTransaction ticketsTransaction, IEmailHelperTransaction emailHelperTransaction, IUserTransaction userTransaction) {
            _adminPermTransaction = userPermTransaction;
            _ticketsTransaction = ticketsTransaction;
            _emailTransaction = emailHelperTransaction;
            _userTransaction = userTransaction;
        }
        #endregion

        #region Action Methods

        /// <summary>
        /// Get number of tickets with different kind of status like closed/open 
        /// </summary>
        [HttpGet]
        [ValidateModel]
        [Route("summary")]
        public HttpResponseMessage GetAllStats()
        {

            // The stats are computed for ConditionalApiUserId and are always returned with 200,
            // because the result is not checked for null.
            return CreateResponse(HttpStatusCode.OK, _ticketsTransaction.GetTicketStats(ConditionalApiUserId));
        }

        /// <summary>
        /// Action method to get all tickets
        /// </summary>
        [ValidateModel]
        [HttpGet]
        [Route("")]
        public HttpResponseMessage GetAllTickets([FromUri]TicketSearchDto input)
        {
            // A request with no query values may bind input as null, so an empty TicketSearchDto
            // is passed instead and the transaction always gets criteria; the transaction fills
            // totalCount through the out parameter.
            var tickets = _ticketsTransaction.GetAllTickets(input ?? new TicketSearchDto(), ConditionalApiUserId, out var totalCount);
            // totalCount is passed to CreateResponse inside a PagedListOption, next to the
            // returned tickets.
            return CreateResponse(HttpStatusCode.OK, tickets, new PagedListOption(totalCount));
        }

        /// <summary>
        /// Action method to get single ticket id based on ticket id
        /// </summary>
        ///GET: tickets/{ticketId}
        [Route("{ticketId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetTicketDetail(int ticketId)
        {
           
            // Because of the min(1) constraint, an id of 0 or below never reaches this method, and
            // routing finds no match instead.
            var ticket = _ticketsTransaction.GetTicketDetail(ticketId, ConditionalApiUserId);
            // When the transaction returns null for this id and user id, the response is 404.
            return ticket == null ? NotFound() : CreateResponse(HttpStatusCode.OK, ticket);
        }

        /// <summary>
        /// Action method to delete Tikcet based on Ticket Id
        /// </summary>
        [HttpDelete]
        [Route("{ticketId:int:min(1)}")]
        public HttpResponseMessage DeleteTicket(int ticketId)
        {
            // DeleteTicket reports its outcome as a bool: true gives a message response through
            // ApiResponse, and false gives 404.
            return _ticketsTransaction.DeleteTicket(ticketId, ConditionalApiUserId) ? ApiResponse("The ticket has been deleted.") : NotFound();
        }
        #endregion

        #region Ticket CRUD Actions

        /// <summary>
        /// Action method to add new ticket
        /// </summary>
        /// <param name="input">Belonged to ticket InputDTO</param>
        ///POST:  tickets
        [Audit("Tickets", "AddTicket", "", "input.TicketNumber")]
        [Route("")]
        [HttpPost]
        [ValidateModel]
        public HttpResponseMessage AddTicket(TicketDto input)
        { 
            // Creation passes ApiUserId, while most other actions here pass ConditionalApiUserId,
            // and the new ticket is returned with 201 without a null check.
            return CreateResponse(HttpStatusCode.Created, _ticketsTransaction.AddTicket(input, ApiUserId));
        }

        /// <summary>
        /// Action method to update Status based on ticket id
        /// </summary>
        ///PUT: tickets/{ticketId}
        [HttpPut]
        [Route("{ticketId:int:min(1)}")]
        [Audit("Tickets", "UpdateTicket", "", "input.TicketNumber")]
        public HttpResponseMessage UpdateTicket(TicketDto input)
        {
         
            // Only the body DTO and ConditionalApiUserId are passed to the transaction; a null
            // result becomes 404.
            var ticket = _ticketsTransaction.UpdateTicket(input, ConditionalApiUserId);
            return ticket == null ? NotFound() : CreateResponse(HttpStatusCode.OK, ticket);
        }

        #endregion

        #region Ticket Reply
        /// <summary>
        /// Replies are nested under a ticket, and the Audit entry is given input.TicketResponseId
        /// as its last argument.
        /// </summary>
        [Route("{ticketId:int:min(1)}/replies")]
        [HttpPost]
        [Audit("Tickets", "ReplyTicket", "", "input.TicketResponseId")]
        [ValidateModel]
        public HttpResponseMessage ReplyTicket(int ticketId,TicketResponseDto input)
        {
            // ApiUserId and ConditionalApiUserId are both passed, as separate arguments; a null
            // reply becomes 404, and otherwise the reply is returned with 201.
            var reply = _ticketsTransaction.ReplyTicket(ticketId, input, ApiUserId, ConditionalApiUserId);
            return reply == null ? NotFound() : CreateResponse(HttpStatusCode.Created, reply);
        }

        /// <summary>
        /// Uses the same URL as ReplyTicket, and the GET verb selects this action.
        /// </summary>
        [HttpGet]
        [Route("{ticketId:int:min(1)}/replies")]
        [ValidateModel]
        public HttpResponseMessage GetTicketReply(int ticketId)
        { 
            // A null list becomes 404, while an empty list is still returned with 200.
            var replies = _ticketsTransaction.GetTicketReplies(ticketId, ConditionalApiUserId);
            return replies == null ? NotFound() : CreateResponse(HttpStatusCode.OK, replies);
        }
        #endregion

        #region Categories

        /// <summary>
        /// Action method to add Ticket category
        /// </summary>
        /// <param name="input">Belonged to CategoryDto</param>
        ///POST: panel-conf/tickets/categories
        [HttpPost]
        [ValidateModel]
        [Route("~/panel-conf/tickets/categories")]
        [Audit("Tickets","AddCategory", "", "input.DisplayName")]
        public HttpResponseMessage AddCategory(CategoryDto input)
        { 
            // Category actions take no user id, and the created category is returned with 201
            // without a null check.
            return CreateResponse(HttpStatusCode.Created, _ticketsTransaction.AddCategory(input));
        }

        /// <summary>
        /// Action method to delete category based on CategoryId
        /// </summary>
        ///DELETE: panel-conf/tickets/categories/{categoryId}
        [HttpDelete]
        [Route("~/panel-conf/tickets/categories/{categoryId:int:min(1)}")]
        public HttpResponseMessage DeleteCategory(int categoryId)
        {
            // Uses the same bool mapping as DeleteTicket: true gives a message, and false gives
            // 404.
            return _ticketsTransaction.DeleteCategory(categoryId) ? ApiResponse("The category has been deleted.") : NotFound();
        }

        /// <summary>
        /// All the Categories
        /// </summary>
        [Route("~/panel-conf/tickets/categories")]
        [HttpGet]
        public HttpResponseMessage GetAllCategory()
        { 
            // Returns every category with 200, with no paging option, unlike GetAllTickets.
            return CreateResponse(HttpStatusCode.OK, _ticketsTransaction.GetAllCategories());
        }

        /// <summary>
        /// Uses the same URL as UpdateCategory and DeleteCategory, and the HTTP verb selects the
        /// action.
        /// </summary>
        [HttpGet]
        [Route("~/panel-conf/tickets/categories/{categoryId:int:min(1)}")]
        public HttpResponseMessage GetCategoryDetail(int categoryId)
        { 
            var category = _ticketsTransaction.GetCategoryDetail(categoryId);
            return category == null ? NotFound() : CreateResponse(HttpStatusCode.OK, category);
        }


        /// <summary>
        /// Action method to update the ticket Category based on categoryId
        /// </summary>
        /// <param name="input">Belonged to CategoryInputDTO</param>
        ///PUT: panel-conf/tickets/categories/{categoryId}
        [Route("~/panel-conf/tickets/categories/{categoryId:int:min(1)}")]
        [Audit("Tickets","AddCategory", "", "input.DisplayName")]
        [HttpPut]
        [ValidateModel]
        public HttpResponseMessage UpdateCategory(CategoryDto input)
        { 
            // Only the body DTO is passed to the transaction; a null result becomes 404.
            var category = _ticketsTransaction.UpdateCategory(input);
            return category == null ? NotFound() : CreateResponse(HttpStatusCode.OK, category);
        }

        #endregion
      
        #region  Attachments

        /// <summary>
        /// Action method to Save the Attachments
        /// </summary>
        [Audit("Tickets", "AddTicketAttachment", "", "input.TicketId")]
        [HttpPost]
        [ValidateModel]
        [Route("{TicketId:int:min(1)}/attachments")]
        public HttpResponseMessage AddTicketAttachment(AttachmentsDto input)
        {
            // The attachment DTO comes from the request body and is passed with
            // ConditionalApiUserId; a null result becomes 404, and otherwise it is returned with
            // 201.
            var attachment = _ticketsTransaction.AddAttachment(input, ConditionalApiUserId);
            return attachment == null ? NotFound() : CreateResponse(HttpStatusCode.Created, attachment);
        }


        /// <summary>
        /// GET tickets/{TicketId}/attachments : Get All Attachments
        /// </summary>
        [HttpGet]
        [Route("{TicketId:int:min(1)}/attachments")]
        public HttpResponseMessage GetAllAttachments(int ticketId)
        {
          
            // The route segment TicketId binds to ticketId because Web API matches parameter names
            // regardless of case.
            var attachments = _ticketsTransaction.GetAllAttachments(ticketId, ConditionalApiUserId);
            return attachments == null ? NotFound() : CreateResponse(HttpStatusCode.OK, attachments);
        }

        /// <summary>
        /// Get AttachmentDetail
        /// </summary>
        [Route("{TicketId:int:min(1)}/attachments/{AttachmentId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetAttachmentDetail(int ticketId, int attachmentId)
        { 
            // Routing checks both ids against min(1); the ticket id, the attachment id and the
            // user id all go to the transaction, and null becomes 404.
            var attachment = _ticketsTransaction.GetAttachmentDetail(ticketId, attachmentId, ConditionalApiUserId);
            return attachment == null ? NotFound() : CreateResponse(HttpStatusCode.OK, attachment);
        }



        #endregion
    }
}
