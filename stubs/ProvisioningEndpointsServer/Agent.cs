// Stand-in (see Endpoints.cs): the provisioning agent's virtual machine requests, which the site
// posts as JSON to its setting "ProvisioningUrl" (virtual-machines/{operation}, body: the command
// with the machine's id and what is sent for it). They act on the machines of this server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;

namespace ProvisioningEndpointsServer
{
    public partial class Endpoints
    {
        private HttpListener _agent;

        private void ServeAgent(Uri baseAddress)
        {
            _agent = new HttpListener();
            // On the port's wildcard address, as the service hosts listen (a second listener on
            // 127.0.0.1 alone cannot bind beside them).
            _agent.Prefixes.Add("http://+:" + baseAddress.Port + "/virtual-machines/");
            _agent.Start();
            _agent.BeginGetContext(OnAgentRequest, null);
        }

        private void OnAgentRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _agent.EndGetContext(ar);
            }
            catch (Exception) when (!_agent.IsListening)
            {
                return;
            }
            _agent.BeginGetContext(OnAgentRequest, null);
            var json = new JavaScriptSerializer();
            int status;
            object answer;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                var command = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd()) ?? new Dictionary<string, object>();
                var operation = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.IndexOf("virtual-machines/", StringComparison.Ordinal) + 17);
                lock (_virtualMachines)
                    status = Agent(operation, command, out answer);
            }
            var body = Encoding.UTF8.GetBytes(json.Serialize(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static T Value<T>(Dictionary<string, object> values, string name) =>
            values != null && values.TryGetValue(name, out var value) && value != null ? (T)Convert.ChangeType(value, typeof(T)) : default(T);

        /// <summary>
        /// Runs one request: "create" adds a machine (stopped), "delete" removes it, "start",
        /// "shutdown", "reboot", "pause", "resume" change its state, "update" its size, "vlan",
        /// "password", "ip-addresses", "transfer" are taken for a known machine. Unknown machine: 404.
        /// </summary>
        private int Agent(string operation, Dictionary<string, object> command, out object answer)
        {
            var payload = command.TryGetValue("Payload", out var p) ? p as Dictionary<string, object> : null;
            if (operation == "create")
            {
                var vm = new VirtualMachinePDto
                {
                    VirtualMachineId = (Value<string>(payload, "VirtualMachineId") ?? Guid.NewGuid().ToString()).ToUpperInvariant(),
                    Name = Value<string>(payload, "SystemName"),
                    CpuCount = Value<int>(payload, "CpuCores"),
                    MemoryMb = Value<int>(payload, "RamSizeMb"),
                    DiskSizeMb = Value<long>(payload, "DdSizeMb"),
                    Server = new VirtualizationServerPDto { ServerName = Value<string>(payload, "ClusterName") }
                };
                _virtualMachines.Add(vm);
                _states[vm.VirtualMachineId] = VirtualMachineState.Off;
                answer = new { VirtualMachineId = vm.VirtualMachineId, Message = "Virtual machine " + vm.Name + " created." };
                return 200;
            }
            var id = Value<string>(command, "VirtualMachineId");
            var machine = _virtualMachines.FirstOrDefault(v => string.Equals(v.VirtualMachineId, id, StringComparison.OrdinalIgnoreCase));
            if (machine == null)
            {
                answer = new { Message = "No virtual machine " + id + "." };
                return 404;
            }
            var states = new Dictionary<string, VirtualMachineState>
            {
                { "start", VirtualMachineState.Running }, { "reboot", VirtualMachineState.Running }, { "resume", VirtualMachineState.Running },
                { "shutdown", VirtualMachineState.Off }, { "pause", VirtualMachineState.Paused }
            };
            if (states.TryGetValue(operation, out var state))
            {
                if (operation == "resume" && _states[machine.VirtualMachineId] != VirtualMachineState.Paused)
                {
                    answer = new { Message = machine.Name + " is not paused." };
                    return 409;
                }
                _states[machine.VirtualMachineId] = state;
            }
            else if (operation == "delete")
            {
                _virtualMachines.Remove(machine);
                _states.Remove(machine.VirtualMachineId);
            }
            else if (operation == "update" || operation == "cluster/update")
            {
                machine.CpuCount = Value<int>(payload, "CpuCores");
                machine.MemoryMb = Value<int>(payload, "RamSizeMb");
                machine.DiskSizeMb = Value<long>(payload, "DdSizeMb");
            }
            else if (operation == "password")
                machine.Password = Value<string>(payload, "NewPassword");
            answer = new { Message = operation + " of " + machine.Name + " done.", State = _states.TryGetValue(machine.VirtualMachineId, out var now) ? now.ToString() : null };
            return 200;
        }
    }
}
