/*
 * Exposes server and host information over HTTP and lets callers change the running state or
 * status setting of system services. Every action forwards directly to the injected
 * IServerInfoTransaction and wraps its result with BaseController's ApiResponse or ProcessResponse
 * helpers, so the controller holds no logic beyond routing and argument shaping. The
 * service-changing PUT actions differ only in the action word they pass to ChangeSystemService, so
 * that word carries the whole meaning of each call. Each service route is registered twice, with
 * and without a leading server IP segment.
 */
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Amazon;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.ServerInfo;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every route below gets the server-info prefix unless its template starts with ~/, and
    /// ValidateRights is declared once here for every action in the class.
    /// </summary>
    [RoutePrefix("server-info")]
    [ValidateRights]
    public class ServerInfoController : BaseController
    {
        private readonly IServerInfoTransaction _serverInfoTransaction;
        private readonly IServersTransaction _serversTransaction;

        /// <summary>
        /// Both transactions arrive through constructor injection and the fields are assigned only
        /// here, so the controller keeps no per-request state of its own.
        /// </summary>
        public ServerInfoController(IServerInfoTransaction serverInfoTransaction, IServersTransaction serversTransaction)
        {
            _serverInfoTransaction = serverInfoTransaction;
            _serversTransaction = serversTransaction;
        }

        /// <summary>
        /// The empty template maps this action to the bare prefix, so GET server-info with optional
        /// query parameters reaches it.
        /// </summary>
        [Route("", Name = "GetServerInfo")]
        [HttpGet]
        public HttpResponseMessage GetServerInfo([FromUri]ServerInfoDto serverInfo)
        {
            // If no DTO is bound, an empty ServerInfoDto is passed instead, so GetServerInfo
            // always receives a non-null argument.
            return ApiResponse(_serverInfoTransaction.GetServerInfo(serverInfo ?? new ServerInfoDto()));
        }


        /// <summary>
        /// The ~/ template bypasses the class prefix, so this answers at system-info rather than
        /// server-info/system-info.
        /// </summary>
        [AllowAnonymous]
        [Route("~/system-info", Name = "GetSystemInformation")]
        [HttpGet]
        public HttpResponseMessage GetSystemInformation()
        {
            return ApiResponse(_serverInfoTransaction.GetSystemInformation());
        }

        /// <summary>
        /// On the route without the segment, serverIp keeps its default empty string, and that
        /// empty string is what the transaction receives.
        /// </summary>
        [Route("{serverIp}/system-services")]
        [Route("system-services")]
        [HttpGet]
        public HttpResponseMessage GetAllSystemServices(string serverIp = "")
        {
            return ProcessResponse(_serverInfoTransaction.GetSystemServices(serverIp));
        }

        /// <summary>
        /// The service details come from the request body while the target server comes from the
        /// route, and Audit records the call under ServerInfo with this action's own name.
        /// </summary>
        [Route("{serverIp}/system-services/start")]
        [Route("system-services/start")]
        [Audit("ServerInfo", "StartSystemService", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage StartSystemService(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            // The literal start is all that separates this call from its siblings, so it has to
            // match a word ChangeSystemService recognises.
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "start"));
        }

        

        [Route("{serverIp}/system-services/stop")]
        [Route("system-services/stop")]
        [Audit("ServerInfo", "StopSystemService", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage StopSystemService(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            // Same shape as start, differing only in the word stop and its audit name.
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "stop"));
        }

        [Route("{serverIp}/system-services/pause")]
        [Route("system-services/pause")]
        [Audit("ServerInfo", "PauseSystemService", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage PauseSystemService(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "pause"));
        }

        [Route("{serverIp}/system-services/continue")]
        [Route("system-services/continue")]
        [Audit("ServerInfo", "ContinueSystemService", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage ContinueSystemService(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "continue"));
        }

        [Route("{serverIp}/system-services/restart")]
        [Route("system-services/restart")]
        [Audit("ServerInfo", "RestartSystemService", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage RestartSystemService(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "restart"));
        }

        [Route("{serverIp}/system-services/manual")]
        [Route("system-services/manual")]
        [Audit("ServerInfo", "SetServiceStatusManual", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage SetServiceStatusManual(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            // This action and the two after it are audited under SetServiceStatus names rather
            // than the run-control names above.
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "manual"));
        }

        [Route("{serverIp}/system-services/automatic")]
        [Route("system-services/automatic")]
        [Audit("ServerInfo", "SetServiceStatusAutomatic", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage SetServiceStatusAutomatic(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "automatic"));
        }

        [Route("{serverIp}/system-services/disable")]
        [Route("system-services/disable")]
        [Audit("ServerInfo", "SetServiceStatusDisable", modelParamName: "input.VariableName")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage SetServiceStatusDisable(UpdateSystemServiceDto serviceInfo, string serverIp = "")
        {
            // A new service operation needs another action of this shape with its own word, audit
            // name and both route variants.
            return ProcessResponse(_serverInfoTransaction.ChangeSystemService(serverIp, serviceInfo, "disable"));
        }
    }
}
