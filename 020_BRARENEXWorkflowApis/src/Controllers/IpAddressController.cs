/*
 * Handles create, delete, list and single-record reads for IP address records under the
 * virtualization/ip-addresses route, with every action doing its data work through the injected IP
 * address transaction. Creation first runs four duplicate checks and only then inserts. Each
 * action maps a null or false result from the transaction to an HTTP error status and any other
 * result to a negotiated success response.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using HC.Common.Ftp;
using HC.Common;
using BRARENEX.Workflow.Apis.Attributes.Controllers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Attachments;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///<summary>
    ///To Provide Ip Address Management Endpoints.
    ///</summary>
    [RoutePrefix("virtualization/ip-addresses")]
    [ValidateRights]
    public class IpAddressController : BaseController
    {
        private readonly IIpAddressTransaction _ipAddressTransaction;
        private readonly IClusterConfigurationsTransaction _clusterConfigurationsTransaction;
        private readonly IServersTransaction _serversTransaction;
        /// <summary>
        /// Takes the three transactions by injection and stores them without null checks.
        /// </summary>
        public IpAddressController(IIpAddressTransaction ipAddressTransaction,
            IClusterConfigurationsTransaction clusterConfigurationTransaction, IServersTransaction serversTransaction)
        {
            _ipAddressTransaction = ipAddressTransaction;
            _clusterConfigurationsTransaction = clusterConfigurationTransaction;
            _serversTransaction = serversTransaction;
        }
        ///<summary>
        /// Adds an Ip Address.
        ///</summary>
        ///<param name="input">Mandatory.The Ip Address Input Paramater</param>
        ///<returns></returns>
        [Route("")]
        [HttpPost]
        [ValidateModel]
        [Audit("IpAddresss", "AddIpAddress", "", "input.DisplayName")]
        public HttpResponseMessage AddIpAddress(IpAddressDto input)
        {
            // The internal network and internal address duplicates are found through dedicated
            // lookups on the transaction.
            var dbForInternalCheck = _ipAddressTransaction.GetFirstByInternalNetwork(input.InternalNetwork);
            var dbByIpAddress = _ipAddressTransaction.GetFirstByIpAddressInternal(input.InternalAddress);
            // An empty search object fetches every record, and the two following lines scan that
            // list in memory for internet network and internet address duplicates.
            var allIpAddresses = _ipAddressTransaction.GetAllIpAddresses(new IpAddressSearchDto());
            var dbForInterNetworkCheck = allIpAddresses.FirstOrDefault(a => a.InternetNetwork == input.InternetNetwork);
            var dbByIpAddressForInter = allIpAddresses.FirstOrDefault(a => a.InternetAddress == input.InternetAddress);
            // The checks run in this order: internal address, internal network, internet address,
            // internet network. The first one that matches returns 409 Conflict. A null input
            // field skips its own check, so a missing value never counts as a duplicate.
            if (dbByIpAddress != null && input.InternalAddress != null && dbByIpAddress.InternalAddress == input.InternalAddress)
            {
                return StatusCode(HttpStatusCode.Conflict);

            }
            if (dbForInternalCheck != null && input.InternalNetwork != null && dbForInternalCheck.InternalNetwork == input.InternalNetwork)
            {
                return StatusCode(HttpStatusCode.Conflict);
            }
            if (dbByIpAddressForInter != null && input.InternetAddress != null && dbByIpAddressForInter.InternetAddress == input.InternetAddress)
            {
                return StatusCode(HttpStatusCode.Conflict);
            }
            if (dbForInterNetworkCheck != null && input.InternetNetwork != null && dbForInterNetworkCheck.InternetNetwork == input.InternetNetwork)
            {
                return StatusCode(HttpStatusCode.Conflict);
            }
            // Reached only when none of the four checks matched. A null result becomes 500, and
            // any other result is returned as 201 Created with the new record.
            var ipAddress = _ipAddressTransaction.AddIpAddress(input);
            var responseMessage = ipAddress != null ? Negotiate(HttpStatusCode.Created, ipAddress) :
                                                      InternalServerError();
           
            return responseMessage;
        }
        ///<summary>
        /// Deletes an Ip Address.
        ///</summary>
        ///<param name="ipAddressId">Mandatory. Id of the Ip Address to delete.</param>
        ///<returns></returns>
        [Route("{ipAddressId:int:min(1)}")]
        [HttpDelete]
        [Audit("IpAddresss", "DeleteIpAddress", "ipAddressId", "")]
        public HttpResponseMessage DeleteIpAddress(int ipAddressId)
        {
            // A false result becomes 500. On success the body echoes the id, a message built from
            // the success template, and the singularized controller name, which also fills Object.
            // The route constraint stops ids below 1 from reaching this method.
            var isSuccess = _ipAddressTransaction.DeleteIpAddress(ipAddressId);
            var responseMessage = isSuccess ? Negotiate(HttpStatusCode.OK, new DeleteAutomationOutputDto
            {
                Id = ipAddressId,
                Message = string.Format(SuccessMessages.DeleteSuccess, ControllerContext.ControllerDescriptor.ControllerName.Singularize()),
                Object = ControllerContext.ControllerDescriptor.ControllerName.Singularize()
            })
                : InternalServerError();

            return responseMessage;
        }
        ///<summary>
        /// Gets All Ip Addresses Based On Search Parameters.
        ///</summary>
        ///<param name="searchDto">Optional. The Ip Address Search Model For Filtering And Sorting Search Results.</param>
        ///<returns></returns>
        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllIpAddresses([FromUri]IpAddressSearchDto searchDto)
        {
            // The bound search is null when the query string supplies nothing, so a default object
            // takes its place and the transaction never receives null.
            searchDto = searchDto ?? new IpAddressSearchDto();
            // Marks this as a user call; the internal search in AddIpAddress leaves this flag at
            // its default.
            searchDto.IsUserCall = true;
            var ipAddresses = _ipAddressTransaction.GetAllIpAddresses(searchDto);
            var responseMessage = Negotiate(HttpStatusCode.OK, ipAddresses);

            return responseMessage;
        }
        ///<summary>
        /// Gets Ip Address Details. By Provided Ip Address Id.
        ///</summary>
        ///<param name="ipAddressId">Mandatory Id Of The Ip Address For Which Details Are To Be Retrieved.</param>
        ///<returns></returns>
        [HttpGet]
        [Route("{ipAddressId:int:min(1)}")]
        public HttpResponseMessage GetIpAddressDetail(int ipAddressId)
        {
            // The current caller's principal id goes to the transaction along with the record id,
            // and a null result is returned as 404 Not Found.
            var apiUserId = Current.PrincipalId;
            var output = _ipAddressTransaction.GetIpAddressById(ipAddressId, apiUserId);

            var responseMessage = output != null ? Negotiate(HttpStatusCode.OK, output) : NotFound();

            return responseMessage;
        }
    }
}
