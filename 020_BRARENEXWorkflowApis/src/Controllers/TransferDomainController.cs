/*
 * Serves transferred-domain records under transfer-domain: a filtered list, create, fetch by id
 * and delete. Each action calls the transferred-domain transaction with request data only, with no
 * caller or owner identity passed in. Every call sits in a try block whose catch hands any
 * exception to the inherited HandleDalExceptions, so failures become that method's response
 * instead of propagating out of the action. The create and detail actions are linked by the route
 * name GetTransferedDomainDetails, which the create uses to build its Location header.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;

using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.TransferedDomain;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// TransferDomain api
    /// </summary>
    [RoutePrefix("transfer-domain")]
    [ValidateRights]
    public class TransferDomainController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly ITransferedDomainTransaction _transferedDomainTransaction;
        /// <summary>
        /// Transfer Domain Controller
        /// </summary>
        /// <param name="transferedDomainTransaction"></param>
        /// <param name="userPermTransaction"></param>
        public TransferDomainController(ITransferedDomainTransaction transferedDomainTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _transferedDomainTransaction = transferedDomainTransaction;
            _userPermTransaction = userPermTransaction;
        }
        
        /// <summary>
        /// To get all transfer domain details
        /// </summary>
        /// <param name="searchDto"></param>
        [HttpGet]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage GetAllTransferDomain([FromUri]TransferedDomainSearchDto searchDto)
        {
            try
            {
                // A null search DTO is swapped for a fresh one, so the transaction always gets an
                // object and sees default criteria when no query values bind.
                var items = _transferedDomainTransaction.GetAllTransferedDomains(searchDto ?? new TransferedDomainSearchDto());
                return Request.CreateResponse(HttpStatusCode.OK, items);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// To add transfer domain 
        /// </summary>
        /// <param name="input"></param>
        [HttpPost]
        [Audit("TransferDomain", "AddTransferDomain", "", "input.DomainName")]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage AddTransferDomain(TransferedDomainDto input)
        {
            try
            {
                int domainId = _transferedDomainTransaction.AddTransferedDomain(input);
                // The new id is returned in the body as DomainId alongside a 201 status, so
                // clients can read it without parsing the Location header.
                var response = Request.CreateResponse(HttpStatusCode.Created, new { DomainId = domainId });
                // Url.Link resolves the route named on GetTransferedDomainDetails with the new id,
                // so renaming that route breaks this header; for id 42 the Location is the
                // absolute URI ending in transfer-domain/42. If the name fails to resolve, the
                // resulting exception from building the Uri falls to the catch below.
                response.Headers.Location = new Uri(Url.Link("GetTransferedDomainDetails", new { domainId }), UriKind.Absolute);
                return response;
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// To delete the transfered domain
        /// </summary>
        /// <param name="domainId"></param>
        [HttpDelete]
        [Audit("TransferDomain", "DeleteDomain", "domainId", "")]
        [Route("{domainId:int:min(1)}")]
        public HttpResponseMessage DeleteTransferedDomain(int domainId)
        {
            try
            {
                // The int and min(1) route constraints keep zero, negative and non-numeric ids
                // from ever reaching this action, so domainId here is at least 1; success answers
                // 204 with no body.
                _transferedDomainTransaction.DeleteTransferedDomain(domainId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// To get the Transfer Domain Details
        /// </summary>
        /// <param name="domainId"></param>
        [HttpGet]
        [Route("{domainId:int:min(1)}", Name = "GetTransferedDomainDetails")]
        public HttpResponseMessage GetTransferedDomainDetails(int domainId)
        {
            try
            {
                // Whatever the transaction returns, including any null, is sent with status 200;
                // only a thrown exception changes the response, through HandleDalExceptions.
                var item = _transferedDomainTransaction.GetTransferedDomainDetails(domainId);
                return Request.CreateResponse(HttpStatusCode.OK, item);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }
    }
}
