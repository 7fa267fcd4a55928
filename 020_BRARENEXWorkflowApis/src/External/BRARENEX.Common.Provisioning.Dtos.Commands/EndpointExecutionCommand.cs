/*
 * Builds virtual machine requests and posts them as JSON to the site named by the ProvisioningUrl
 * app setting. A caller first makes an EndpointCommand through ConstructCommand, which stamps it
 * with the operation and API user ids held by the executing object. The caller then passes it to
 * ExecutePostCommand with two selectors, which pick the base URL and the request path from a new
 * ProvisioningEndpoints. Post sends the command synchronously, turns the answer body into the
 * VmOperationResult subtype asked for, and records the HTTP status. ExecutePostCommand then sets
 * the operation id and hands the result to an optional callback before returning it.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using BRARENEX.Workflow.Apis.Helpers;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// The provisioning endpoint of the site (setting "ProvisioningUrl") and the paths of its
    /// virtual machine requests.
    /// </summary>
    public class ProvisioningEndpoints
    {
        /// <summary>
        /// Each read creates a new instance, and nothing is cached here.
        /// </summary>
        public static ProvisioningEndpoints Current => new ProvisioningEndpoints();

        /// <summary>
        /// Null when the setting is missing; Post needs it set, because it calls TrimEnd on the
        /// base URL.
        /// </summary>
        public string ProvisioningUrl => ConfigurationManager.AppSettings["ProvisioningUrl"];
        /// <summary>
        /// The paths are relative and have no leading slash, so Post appends them to the base URL's
        /// path instead of replacing it.
        /// </summary>
        public string RequestCreateVm => "virtual-machines/create";
        public string RequestUpdateVm => "virtual-machines/update";
        public string RequestUpdateClusterVm => "virtual-machines/cluster/update";
        public string RequestDeleteVm => "virtual-machines/delete";
        public string RequestUpdateVLan => "virtual-machines/vlan";
        public string RequestAssignVmIpAddresses => "virtual-machines/ip-addresses";
        public string RequestChangePassword => "virtual-machines/password";
        public string RequestStartVm => "virtual-machines/start";
        public string RequestShutdownVm => "virtual-machines/shutdown";
        public string RequestRebootVm => "virtual-machines/reboot";
        public string RequestPauseVm => "virtual-machines/pause";
        public string RequestResumeVm => "virtual-machines/resume";
        public string RequestTransfer => "virtual-machines/transfer";
    }

    /// <summary>
    /// What a request to the provisioning endpoint is about: the machine (or cluster machine) and
    /// what is sent for it.
    /// </summary>
    public class EndpointCommand
    {
        /// <summary>
        /// Kept as text even for int and Guid ids, which ConstructCommand converts with ToString.
        /// </summary>
        public string VirtualMachineId { get; set; }
        public int? ServerId { get; set; }
        public int? ClusterPrimaryId { get; set; }
        /// <summary>
        /// Stays true unless the cluster overload of ConstructCommand sets it.
        /// </summary>
        public bool Standalone { get; set; } = true;
        /// <summary>
        /// Payload is set when the command is built; Input is filled only by the two-type-argument
        /// ExecutePostCommand, just before posting.
        /// </summary>
        public object Payload { get; set; }
        public object Input { get; set; }
        public int OperationId { get; set; }
        public int ApiUserId { get; set; }
    }

    public interface IEndpointExecutionCommand
    {
        EndpointCommand ConstructCommand(string virtualMachineId, object payload = null);
        EndpointCommand ConstructCommand(int virtualMachineId, object payload);
        EndpointCommand ConstructCommand(Guid virtualMachineId, object payload);
        EndpointCommand ConstructCommand(bool standalone, string virtualMachineId, int? clusterPrimaryId);
        EndpointCommand ConstructCommand(int primaryId, int serverId, int? clusterPrimaryId);

        TResult ExecutePostCommand<TInput, TResult>(EndpointCommand command, TInput input, Func<ProvisioningEndpoints, string> url,
            Func<ProvisioningEndpoints, string> method, Action<TResult> callback) where TResult : VmOperationResult, new();

        TResult ExecutePostCommand<TResult>(EndpointCommand command, Func<ProvisioningEndpoints, string> url,
            Func<ProvisioningEndpoints, string> method, Action<TResult> callback) where TResult : VmOperationResult, new();
    }

    /// <summary>
    /// Sends a queued operation's command to the provisioning endpoint (JSON POST) and reads back
    /// its result: the status the endpoint answered and its message.
    /// </summary>
    public class EndpointExecutionCommand : IEndpointExecutionCommand
    {
        /// <summary>
        /// Set once by the constructor and copied into every command this instance builds and every
        /// result it returns.
        /// </summary>
        private readonly int _operationId;
        private readonly int _apiUserId;
        private readonly int _timeoutInMinutes;

        /// <summary>
        /// Keeps the operation id, the API user id and the timeout that the commands and posts of
        /// this instance use.
        /// </summary>
        public EndpointExecutionCommand(SessionFactory sessionFactory, int operationId, int apiUserId, string endpointId, string endpointKey, string callbackUrl, int timeoutInMinutes)
        {
            _operationId = operationId;
            _apiUserId = apiUserId;
            _timeoutInMinutes = timeoutInMinutes;
        }

        /// <summary>
        /// The payload defaults to null, and the command is then posted with a null Payload.
        /// </summary>
        public EndpointCommand ConstructCommand(string virtualMachineId, object payload = null) => Command(virtualMachineId, payload);

        public EndpointCommand ConstructCommand(int virtualMachineId, object payload) => Command(virtualMachineId.ToString(), payload);

        /// <summary>
        /// The Guid goes in its default ToString form: 32 hex digits in hyphenated groups.
        /// </summary>
        public EndpointCommand ConstructCommand(Guid virtualMachineId, object payload) => Command(virtualMachineId.ToString(), payload);

        /// <summary>
        /// For a clustered machine: there is no payload, and Standalone and ClusterPrimaryId come
        /// from the caller instead of the defaults true and null.
        /// </summary>
        public EndpointCommand ConstructCommand(bool standalone, string virtualMachineId, int? clusterPrimaryId)
        {
            var command = Command(virtualMachineId, null);
            command.Standalone = standalone;
            command.ClusterPrimaryId = clusterPrimaryId;
            return command;
        }

        /// <summary>
        /// The primary id becomes VirtualMachineId, so 17 gives "17"; this overload is the one that
        /// sets ServerId.
        /// </summary>
        public EndpointCommand ConstructCommand(int primaryId, int serverId, int? clusterPrimaryId)
        {
            var command = Command(primaryId.ToString(), null);
            command.ServerId = serverId;
            command.ClusterPrimaryId = clusterPrimaryId;
            return command;
        }

        /// <summary>
        /// Attaches the input to the command before delegating, so the caller's command object is
        /// changed as well.
        /// </summary>
        public TResult ExecutePostCommand<TInput, TResult>(EndpointCommand command, TInput input, Func<ProvisioningEndpoints, string> url,
            Func<ProvisioningEndpoints, string> method, Action<TResult> callback) where TResult : VmOperationResult, new()
        {
            command.Input = input;
            return ExecutePostCommand(command, url, method, callback);
        }

        /// <summary>
        /// Each selector is called with its own new ProvisioningEndpoints; a typical pair is e
        /// =&gt; e.ProvisioningUrl and e =&gt; e.RequestStartVm.
        /// </summary>
        public TResult ExecutePostCommand<TResult>(EndpointCommand command, Func<ProvisioningEndpoints, string> url,
            Func<ProvisioningEndpoints, string> method, Action<TResult> callback) where TResult : VmOperationResult, new()
        {
            // Blocks until the endpoint answers or the timeout passes; a network failure or a
            // timeout comes out of Post as an exception, before the callback runs.
            var result = Post<TResult>(url(ProvisioningEndpoints.Current), method(ProvisioningEndpoints.Current), command, _timeoutInMinutes);
            // Replaces any operation id the body carried, so the result names the operation of
            // this instance.
            result.OperationId = _operationId;
            // The callback runs only when one is given, and it runs before the result is returned.
            callback?.Invoke(result);
            return result;
        }

        /// <summary>
        /// Every ConstructCommand overload ends here, so each command carries the operation and API
        /// user ids.
        /// </summary>
        private EndpointCommand Command(string virtualMachineId, object payload) => new EndpointCommand
        {
            VirtualMachineId = virtualMachineId,
            Payload = payload,
            OperationId = _operationId,
            ApiUserId = _apiUserId
        };

        /// <summary>Posts the body to the endpoint; the result carries the answer's status (and its message when it sent none).</summary>
        internal static TResult Post<TResult>(string baseUrl, string path, object body, int timeoutInMinutes) where TResult : VmOperationResult, new()
        {
            // The timeout is at least one minute: 0 or a negative value becomes 1, and 5 stays 5
            // minutes. The client is disposed after each call.
            using (var client = new HttpClient { Timeout = TimeSpan.FromMinutes(Math.Max(timeoutInMinutes, 1)) })
            {
                // The base URL gets exactly one trailing slash, so the path is appended to it:
                // both ".../api" and ".../api/" with "virtual-machines/start" give
                // ".../api/virtual-machines/start". The body is the whole command serialized with
                // Newtonsoft defaults, and .Result blocks the thread.
                var response = client.PostAsync(new Uri(new Uri(baseUrl.TrimEnd('/') + "/"), path),
                    new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
                // The body is read whatever the status is, so error answers are parsed too.
                var text = response.Content.ReadAsStringAsync().Result;
                TResult result;
                try
                {
                    // An empty body or a JSON null gives a new result with default fields rather
                    // than null.
                    result = string.IsNullOrWhiteSpace(text) ? new TResult() : JsonConvert.DeserializeObject<TResult>(text) ?? new TResult();
                }
                catch (JsonException)
                {
                    // A body that does not parse as JSON, such as an HTML error page, is kept
                    // whole as the message.
                    result = new TResult { Message = text };
                }
                // Set after parsing, so the real HTTP status replaces any StatusValue in the body;
                // agentEntities.ExecuteCommand counts a status below 400 as success.
                result.StatusValue = (int)response.StatusCode;
                // Only an empty message is replaced: a 404 answer with no message gets the reason
                // phrase, such as "Not Found".
                if (string.IsNullOrEmpty(result.Message))
                    result.Message = response.ReasonPhrase;
                return result;
            }
        }
    }

    /// <summary>
    /// What the provisioning endpoint answered for a virtual machine operation.
    /// </summary>
    public class VmOperationResult
    {
        /// <summary>
        /// The HTTP status code of the answer, written by Post.
        /// </summary>
        public int StatusValue { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Set by ExecutePostCommand from the executing object, not from the body.
        /// </summary>
        public int OperationId { get; set; }
        /// <summary>For a password change: the new password and the machine it was set on.</summary>
        public string NewLoginPassword { get; set; }
        public int VirtualMachineDbId { get; set; }
    }

    public class AddVmOperationResult : VmOperationResult
    {
        /// <summary>
        /// Filled only when the answer body carries it; otherwise it stays null.
        /// </summary>
        public string VirtualMachineId { get; set; }
    }
}
