using System.Net;
using System.Web.Http;
using System.Net.Http;
using BRARENEX.Common.Helpers.Extensions;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.ControlServers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    ///     A controller for handling control server actions
    /// </summary>
    [ValidateRights]
    [RoutePrefix("control-servers")]
    public class ControlServersController : BaseController
    {
        /// <summary>
        /// Assigned only if a constructor sets it. The constructor shown here does not.
        /// </summary>
        readonly IControlServersTransaction _serverTransaction;
        readonly IServerResourcesReportTransaction _serverResourcesTransaction;
        readonly IUserPermissionsTransaction _userPermissionsTransaction;
        readonly IEndpointsTransaction _endpointTransaction;

        #region Constructors
        /// <summary>
        ///     Constructs the object and the dependency graphs
        /// </summary>
        /// <param name="controlserversTransaction">The transaction to use to get/add control servers</param>
        /// <param name="userPermTransaction">The transaction to use to get user permissions</param>
        /// <param name="endpointTransaction">The transaction to use to get/modify endpoints</param>
        public ControlServersController(IControlServersTransaction controlserversTransaction
            , IUserPermissionsTransaction userPermTransaction
            , IEndpointsTransaction endpointTransaction)
        {
            _serverTransaction = controlserversTransaction;
            _userPermissionsTransaction = userPermTransaction;
            _endpointTransaction = endpointTransaction;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Used to add a new control server
        /// </summary>
        /// <param name="input">The control server object to add</param>
        /// <returns>A response for when the control server was added successfull or an error message explainging why it failed</returns>
        [HttpPost]
        [Route("")]
        [ValidateModel]
        [Audit("ControlServers", "AddControlServer", "", "input.SystemName")]
        public HttpResponseMessage AddControlServer(ControlServerDto input)
        {
            var result = _serverTransaction.AddControlServer(input);
            if (result.Status == HttpStatusCode.OK)
            {
                var addedControlServer = result.Message;
                // The route name must match the Name on the GetControlServerDetails route, or
                // Url.Link cannot build the Location header. The id placeholder is matched against
                // the route template's parameter name.
                var addedControlServerUrl = Url.Link("GetControlServerDetails", new { controlServerId = addedControlServer.SystemId });

                // A successful add is answered with 201 Created and the new server in the body,
                // rather than the 200 the transaction reports. Every other status is passed
                // through unchanged below.
                var message = new HttpResponseMessage(HttpStatusCode.Created);
                // The body is serialised as the credentials-bearing model, so the new server's
                // credentials are returned to the caller that created it.
                message.Content = new ObjectContent<ControlServerWithCredentialsDto>(addedControlServer,
                    GetJsonFormatter());

                // Location points clients at the details route for the newly assigned SystemId.
                message.Headers.Add("Location", addedControlServerUrl);

                return message;
            }
            // Non-OK results, such as validation or duplicate failures reported by the
            // transaction, are turned into the response as they are.
            return CreateResponseMessageFromServiceResponse(result);
        }

        /// <summary>
        /// Used to get a control server
        /// </summary>
        /// <param name="controlserverId">The id of the control server</param>
        /// <returns>The control server if he was found and a not found if he was not</returns>
        [HttpGet]
        [Route("{controlserverId:int:min(1)}", Name = "GetControlServerDetails")]
        public HttpResponseMessage GetControlServerDetails(int controlserverId)
        {
            // The lookup runs through GetServiceResponse instead of being called directly, so the
            // base controller decides how its result becomes a response. The route constraint
            // already rejects ids below 1 before this point.
            return GetServiceResponse(() =>
            {
                return _serverTransaction.GetControlServerDetails(controlserverId);
            });
        }

        /// <summary>
        /// Used to get all control servers
        /// </summary>
        /// <param name="searchDto">The object containing the search criteria</param>
        /// <returns>A list with all of the control servers</returns>
        [HttpGet]
        [Route("", Name = "GetAllControlServers")]
        public HttpResponseMessage GetAllControlServers([FromUri] ControlServersSearchDto searchDto)
        {
            // Paging, search and sort values are passed to the transaction as they arrive from the
            // query string. A missing searchDto is replaced by one with default values.
            searchDto = searchDto ?? new ControlServersSearchDto();
            return CreateResponseMessageFromServiceResponse(
                _serverTransaction.GetControlServers(
                    searchDto.Skip                    
                    , searchDto.Take
                    , searchDto.Search
                    , searchDto.SortBy
                    , searchDto.SortDescending));
        }

        /// <summary>
        /// Used to update the rackspace api key or username
        /// </summary>
        /// <param name="controlserverId">The control server id</param>
        /// <param name="credentialsUpdate">The new credentials for the control server</param>
        /// <returns>A response for when the credentials where updated successfull or an error message explainging why it failed</returns>
        [HttpPut]
        [Route("{controlserverId:int:min(1)}/credential")]
        [ValidateModel]
        [Audit("ControlServers", "UpdateControlServerCredentials", "", "controlserverId")]
        public HttpResponseMessage UpdateControlServerCredentials(int controlserverId, ControlServerCredentialsUpdateDto credentialsUpdate)
        {
            // Both the user name and the API key are forwarded together. Whether a blank value
            // leaves the stored one unchanged is decided by the transaction.
            return
                CreateResponseMessageFromServiceResponse(
                    _serverTransaction.UpdateControlServerCredentials(controlserverId,
                        credentialsUpdate.UserName, credentialsUpdate.ApiKey));
        }

        /// <summary>
        /// Updates a control server credentials
        /// </summary>
        /// <param name="controlserverId">the id of control server to update</param>
        /// <param name="controlserverUpdate">the new credentials for the control server</param>
        /// <returns>A response for when the control server was updated successfull or an error message explainging why it was not</returns>
        [HttpPut]
        [Route("{controlserverId:int:min(1)}")]
        [ValidateModel]
        [Audit("ControlServers", "UpdateControlServer", "", "controlserverId")]
        public HttpResponseMessage UpdateControlServer(int controlserverId, ControlServerUpdateDto controlserverUpdate)
        {
            // The active-flag path and the credentials path both yield ServiceResponse<object>, so
            // one response path serves both.
            ServiceResponse<object> result;

            // A value in IsActive takes precedence: only the active flag is changed and any
            // UserName or ApiKey in the same body is ignored. Credentials are updated only when
            // IsActive is absent.
            if (controlserverUpdate.IsActive.HasValue)
                result = _serverTransaction.UpdateControlServerActiveFlag(controlserverId,
                    controlserverUpdate.IsActive.GetValueOrDefault());
            else
            {
                result = _serverTransaction.UpdateControlServerCredentials(controlserverId,
                    controlserverUpdate.UserName, controlserverUpdate.ApiKey);
            }

            return CreateResponseMessageFromServiceResponse(result);
        }

        /// <summary>
        /// Used to get provisioning servers
        /// </summary>
        /// <param name="serversSearch">The search criteria</param>
        /// <returns>The servers the provider triggers provision on</returns>
        [HttpGet]
        [Route("provisioning-servers", Name = "GetProvisioningServers")]
        public HttpResponseMessage GetProvisioningServers([FromUri] ProvisioningServersSearchDto serversSearch)
        {
            return CreateResponseMessageFromServiceResponse(_serverTransaction.GetProvisioningServers(serversSearch ?? new ProvisioningServersSearchDto()));
        }

        #endregion
    }
}
