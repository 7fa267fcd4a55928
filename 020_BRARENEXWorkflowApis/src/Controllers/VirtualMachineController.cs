/*
 * Exposes an HTTP API for managing virtual machines: creating, importing, updating, transferring
 * and deleting them, power control, VLAN and IP assignment, password changes, snapshots, listings,
 * state and thumbnails. Most state-changing actions follow one fixed sequence. They resolve the VM
 * or server through the injected transaction services and create a queued operation. They record a
 * job history item under that operation's Id, then build an EndpointExecutionCommand bound to the
 * same Id and post it to a provisioning endpoint picked by selector lambdas. The endpoint's
 * StatusValue and Message become the HTTP response. Read actions delegate to the virtualization
 * transaction and wrap its result with ApiResponse; the list and create actions also read through
 * the current session from SessionFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web.Http;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Commands;
using BRARENEX.DAL;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Attributes;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Helpers.Exceptions;
using BRARENEX.Workflow.Apis.Models.CResource;
using BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Models.SnapShot;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Configuration;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Common.Constants;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Relative routes below resolve under this prefix, and routes written with a leading "~/"
    /// bypass it. The route constraint int:min(1) means an id of 0 or below never matches these
    /// actions. ValidateRights is applied to every action in the class.
    /// </summary>
    [RoutePrefix("virtualization/virtual-machines")]
    [ValidateRights]
    public class VirtualMachineController : BaseController
    {
        /// <summary>
        /// Transaction services the actions delegate lookups, provisioning bookkeeping and data
        /// access to. Being readonly, they are set once in the constructor and shared by every
        /// action of a request's controller instance.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IVirtualizationServerTransaction _virtualizationServerTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly IOsTemplatesTransaction _osTemplatesTransaction;
        private readonly IUserTransaction _userTransaction;
        private readonly IEmailHelperTransaction _emailHelperTransaction;
        private readonly IServerResourcesReportTransaction _serverResourcesReportTransaction;
        private readonly IQueuedOperationTransaction _queuedOperationTransaction;
        private readonly IClusterConfigurationsTransaction _clusterConfigurationTransaction;
        private readonly IProviderTransaction _providerTransaction;
        private readonly ICResourceTransaction _cResourceTransaction;
        private readonly ICustomerSettingTransaction _customerSettingTransaction;
        private readonly IVLANTransaction _vLANTransaction;


        /// <summary>
        /// Receives every dependency through constructor injection and only stores it; no lookups
        /// happen until an action runs.
        /// </summary>
        public VirtualMachineController(IVirtualizationServerTransaction virtualizationServerTransaction,
            IClusterConfigurationsTransaction clusterConfigurationTransaction,IUserPermissionsTransaction userPermTransaction
            , IServersTransaction serversTransaction, IOsTemplatesTransaction osTemplatesTransaction, IUserTransaction userTransaction
            , IEmailHelperTransaction emailHelperTransaction, IServerResourcesReportTransaction serverResourceTransaction
            , IQueuedOperationTransaction queuedOperationTransaction, IProviderTransaction providerTransaction
            , ICResourceTransaction cResourceTransaction, ICustomerSettingTransaction customerSettingTransaction,
            IVLANTransaction vLANTransaction)
        {
            _virtualizationServerTransaction = virtualizationServerTransaction;
            _clusterConfigurationTransaction = clusterConfigurationTransaction;
            _userTransaction = userTransaction;
            _userPermTransaction = userPermTransaction;
            _serversTransaction = serversTransaction;
            _osTemplatesTransaction = osTemplatesTransaction;
            _emailHelperTransaction = emailHelperTransaction;
            _serverResourcesReportTransaction = serverResourceTransaction;
            _queuedOperationTransaction = queuedOperationTransaction;
            _providerTransaction = providerTransaction;
            _cResourceTransaction = cResourceTransaction;
            _customerSettingTransaction = customerSettingTransaction;
            _vLANTransaction = vLANTransaction;
        }

        /// <summary>
        /// Creates a VM. It resolves the target server, cluster configuration and provider, then
        /// queues an operation and a job history entry. It derives a unique system name and a
        /// per-VM user limit, and sends an AddVm command to the provisioning endpoint through the
        /// session's ExecuteCommand.
        /// </summary>
        [Route("")]
        [HttpPost]
        [ValidateModel]
        [Audit("VirtualMachines", "AddVirtualMachine", "", "input.DisplayName")]
        public HttpResponseMessage AddVirtualMachine(AddVmDto input)
        {
            var clusterConfiguration = new ClusterConfigurationsDto();
            var provider = new ProviderDto();
            // The server named in the request decides which branch follows; for
            // non-cluster-provider servers it is replaced below by the cluster configuration's own
            // server.
            var server = _serversTransaction.GetServerById(input.ServerId);
            // Non-cluster-provider servers are reached through a cluster configuration: the
            // configuration supplies the provider and the server that actually hosts the VM.
            // Cluster-provider servers are used directly, but only after the requested role is
            // confirmed.
            if (!server.IsClusterProvider)
            {
                // Loaded first because the provider and the replacement server are both read from
                // this configuration's ProviderId and ServerId.
                clusterConfiguration = _clusterConfigurationTransaction.GetClusterConfiById(input.ClusterConfigurationId);
                provider = _providerTransaction.GetProviderById(clusterConfiguration.ProviderId);
                server = _serversTransaction.GetServerById(clusterConfiguration.ServerId);
            }
            else
            {
                // All returns true on an empty sequence, so a server whose role has no server-role
                // entries always rejects the request. Otherwise it is rejected only when no
                // entry's Role.Id equals input.RoleId.
                var serverRoles = _serversTransaction.GetSeverRolesById(server.Role.Id);
                if (serverRoles.All(s => s.Role.Id != input.RoleId))
                {
                    throw new UserFriendlyException(ErrorCode.RoleNotInCluster, ErrorCodeToString(ErrorCode.RoleNotInCluster));
                }

                // In this branch the provider is looked up with the server id from the request,
                // not through a cluster configuration.
                provider = _providerTransaction.GetProviderById(input.ServerId);
            }
            // The queued operation must exist before the job history item and the provisioning
            // call, because both are keyed by operation.Id.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(ApiUserId, Guid.NewGuid(), $"Create Router {input.DisplayName}",
                    server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Create);
            var user = _userTransaction.GetApiUser(ApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          server.EmailAddress,
                          provider.EmailAddress,
                          "");
            // Records the first step of the job under the new operation, with the request
            // parameters and no callback, so progress can be followed from the history.
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Create {input.DisplayName}", "1. Send create Virtual Machine request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false,
            ApiUserId, GetRequestParams(), false, ApiCallback.NotApplicable);

            // The current session runs the command below; the CResource lookup that follows reads
            // through Repository instead.
            var session = SessionFactory.GetCurrentSession();
            var template = _osTemplatesTransaction.GetTemplateSystemName(input.OSTemplateId);
            // Combines the template's system name, the first 6 hex digits of a fresh GUID ("N"
            // format has no hyphens) and the UTC seconds count. For example, template "tpl" and
            // GUID "a1b2c3d4..." give "tpl-a1b2c3-" followed by the seconds value.
            var systemName = $"{template}-{Guid.NewGuid().ToString("N").Substring(0, 6)}-{DateTime.UtcNow.GetTotalSeconds()}";

            // Takes the IndividualId of the resource given in the request; when no resource has
            // that Id, FirstOrDefault yields the type's default.
            var individualId = Repository.Get<CResource>(a => a.Id == input.CResourceId).Select(a => a.IndividualId)
                .FirstOrDefault();

            // Customer settings of that account; their UserLimit values are averaged below.
            var individualIds = _customerSettingTransaction.GetCustomersSettingByAccountId(individualId);

            int userLimit;

            // The average is used only when settings exist and it is positive; a null list, an
            // empty list or an average of zero or less falls back to configuration.
            if (individualIds !=null && individualIds.Any() && individualIds.Average(a => a.UserLimit) > 0)
            {

                // The cast truncates toward zero, so UserLimit values 3 and 4 average to 3.5 and
                // give a limit of 3.
                userLimit = (int)individualIds.Average(a => a.UserLimit);
            }
            else
            {
                // Reads the VirtualMachineUsers app setting; Convert.ToInt32 returns 0 for a
                // missing (null) value and throws FormatException for non-numeric text.
                userLimit = Convert.ToInt32(ConfigurationManager.AppSettings["VirtualMachineUsers"]);
            }

            // Maps the request into the provisioning command. Cluster and secondary ids and the
            // cluster name are taken from the configuration only for non-cluster-provider servers.
            // The login credentials are copied into both the Login* and the UserName/Password
            // fields. Convert.ToUInt32 throws OverflowException if userLimit is negative.
            var addVmDto = new AddVm
            {
                ClusterId = clusterConfiguration.PrimaryId,
                SecondaryClusterId = server.IsClusterProvider ? null : clusterConfiguration.SecondaryId,
                ClusterName = server.IsClusterProvider ? null : clusterConfiguration.Name,
                CpuType = input.Limits.CpuType,
                CpuCores = input.Limits.CpuCores,
                RamSizeMb = input.Limits.RamSizeMb,
                VirtualMachineId = Guid.NewGuid(),
                DdSizeMb = input.Limits.DdSizeMb,
                DisplayName = input.DisplayName,
                LoginPassword = input.Password,
                LoginUserName = input.Login,
                SystemName = systemName,
                TemplateName = template,
                ProvisioningTimeout = AppSettingsHelper.DefaultTimeoutInMinute,
                NetworkBasic = input.NetworkBasic,
                NetworkAdvanced = input.NetworkAdvanced,
                Domain = input.Domain,
                OrganizationName = "GarreRex",
                UserName = input.Login,
                Password = input.Password,
                UserLimit = Convert.ToUInt32(userLimit)

            };
            // Sends the AddVm command to the provisioning URL's create-VM path under the queued
            // operation. UpdateAddOperationResult receives the result with the original input, and
            // endpointNoGuid is passed as true.
            var operationResult = session.ExecuteCommand<AddVmDto, AddVm, AddVmOperationResult>(addVmDto, a => a.ProvisioningUrl,
                   a => a.RequestCreateVm, AppSettingsHelper.DefaultTimeoutInMinute,
                   b => UpdateAddOperationResult(b, input), operation.Id, null,
                   null , endpointNoGuid: true);

            // The endpoint's StatusValue becomes the HTTP status and no data is returned, only the
            // message.
            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,null);
        }


        /// <summary>
        /// Updates a VM's display name and resource limits. After the permission lookup and
        /// CheckIsOriginalVm, the new limits are checked against the price list for the server's
        /// entity services. Only then are an operation and history entry created and the update
        /// posted; ReCreateOperationResult reshapes the endpoint result before it is returned.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}")]
        [HttpPut]
        [ValidateModel]
        [Audit("VirtualMachines", "UpdateVirtualMachine", "", "input.DisplayName")]
        public HttpResponseMessage UpdateVirtualMachine(int virtualMachineId, UpdateVmDto input)
        {
            int conditionalApiUserId;

            // A missing body is replaced by an empty DTO so the limit fields below are read from
            // an object rather than a null reference.
            input = input ?? new UpdateVmDto();

            conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            // The permission-check projection supplies the VM's GUID string and is what
            // CheckIsOriginalVm inspects.
            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

               // Runs before anything is queued, so a rejected VM leaves no operation or history
               // behind.
               CheckIsOriginalVm(vm);

            // CpuSockets is always sent as 0; only display name, disk, RAM, CPU type and cores
            // come from the request.
            var updateVmDto = new UpdateVm
            {
                DisplayName = input.DisplayName,

                DdSizeMb = input.Limits.DdSizeMb,
                RamSizeMb = input.Limits.RamSizeMb,
                CpuType = input.Limits.CpuType,
                CpuSockets =  0,
                CpuCores = input.Limits.CpuCores
            };
            // Guid.Parse throws FormatException if the stored VirtualMachineId is not a GUID
            // string; the full entity is needed for its Server and entity services.
            var virtualMachine = _virtualizationServerTransaction
                .GetVirtualMachineByGuid(Guid.Parse(vm.VirtualMachineId));
            // A non-null result means the requested limits exceed what the price list allows for
            // the server's entity services; that result is passed into the error text.
            var priceListVmDto = _virtualizationServerTransaction.VmLimitsExceeded(updateVmDto, virtualMachineId
                   , virtualMachine.Server.EntityServices.Select(es => es.EntityService.SystemName).ToList());

            if (priceListVmDto != null)
            {
                // Thrown before the queued operation is created, so no job is recorded for a
                // rejected update.
                throw new UserFriendlyException(ErrorCode.ResourceLimitExceeded, ErrorCodeToString(ErrorCode.ResourceLimitExceeded, priceListVmDto));
            }

            var server = virtualMachine.Server;
            // The operation is created with type Create and a "Create" label even though the
            // history item below describes an update.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(ApiUserId, Guid.NewGuid(),
                $"Create {updateVmDto.DisplayName}", server.Id, AppSettingsHelper.DefaultTimeoutInMinute,
                QueuedOperationType.Create);

            // Unlike most actions, the permission-check VM object is passed as the last argument
            // instead of ApiCallback.NotApplicable.
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
                GetUserNameFromToken(), $"Update {updateVmDto.DisplayName}", "1. Send update Virtual Machine " +
                "request to server.", AppSettingsHelper.DefaultTimeoutInMinute,
                QueuedOperationEndpointPreProcessType.NotApplicable, false, ApiUserId,
                GetRequestParams(), false, vm);


            _userTransaction.GetApiUserCustomer(ApiUserId, null, true);

            // Binds the command to the queued operation and the calling API user with the default
            // timeout; the three null arguments are passed as-is to EndpointExecutionCommand.
            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
               ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            // The command targets the VM by the GUID-based VirtualMachineId of the full entity.
            var cmd = command.ConstructCommand(virtualMachine.VirtualMachineId, updateVmDto);

            // The request path depends on the server: RequestUpdateVm is chosen when
            // IsClusterProvider is true, RequestUpdateClusterVm otherwise. The empty callback
            // leaves the result untouched.
            var operationResult = command.ExecutePostCommand<UpdateVmDto, VmOperationResult>(cmd, input,
                        a => a.ProvisioningUrl, a => server.IsClusterProvider ? a.RequestUpdateVm :
                                                                     a.RequestUpdateClusterVm,
                        i => { });

            // The endpoint result is rebuilt by the transaction before its StatusValue and Message
            // become the response.
            operationResult = _virtualizationServerTransaction.ReCreateOperationResult(operationResult);
            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message, operationResult);
        }

        /// <summary>
        /// Changes the VLAN attached to a VM's NIC. It checks the VM, queues an Update operation
        /// against the server named by the DTO's Id, records history, and posts the DTO to the VLAN
        /// update path addressed by the VM's GUID.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/vlan")]
        [HttpPut]
        [ValidateModel]
        [Audit("VirtualMachines", "UpdateVLan", "", "virtualMachineId")]
        public HttpResponseMessage UpdateVLan(int virtualMachineId, UpdateVLanDto vLanDto)
        {
            int conditionalApiUserId;
            // Non-tenant callers get owner id 0 on the queued operation and history; tenants get
            // their own API user id.
            conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;
            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            CheckIsOriginalVm(vm);

            // The server is taken from vLanDto.Id, not from the VM's own server.
            var server = _serversTransaction.GetServerById(vLanDto.Id);
            // The queued operation, the customer lookup and the history item all use
            // conditionalApiUserId, while the command below runs as ApiUserId.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(), $"Update VM {virtualMachineId}",
                server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Update);

             var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);

            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Update VM {virtualMachineId}", "Update VLan connected to the NIC of virtual machine.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, 
            conditionalApiUserId, GetRequestParams(), false, ApiCallback.NotApplicable);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
             ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);

            // The endpoint addresses the VM by its GUID, so the numeric route id is translated
            // first.
            var guid = _virtualizationServerTransaction.GetVmGuid(virtualMachineId);
            var cmd = command.ConstructCommand(guid, vLanDto);

            // Posts the DTO itself as the body to the provisioning URL's VLAN update path.
            var operationResult = command.ExecutePostCommand<UpdateVLanDto, VmOperationResult>(cmd, vLanDto,
                                       a => a.ProvisioningUrl, a => a.RequestUpdateVLan,
                                       i => { });
           
            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message, operationResult);
        }

        /// <summary>
        /// Returns one VM's details; with thumbnail=true the OS template's ImagePath is overwritten
        /// with a file chosen from the OS type.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}", Name = "GetVirtualMachineDetails")]
        [HttpGet]
        public HttpResponseMessage GetVirtualMachineDetails(int virtualMachineId, bool thumbnail = false)
        {
            var result = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);
            // A missing VM becomes a UserFriendlyException with a fixed message instead of an
            // empty response.
            if(result == null)
            {
                throw new UserFriendlyException(ErrorCode.RecourdNotFound, "The object you requested is not valid. It could have been deleted.");
            }
            if (thumbnail)
            {
                // The switch is case-sensitive: only the exact system names "windows" and "linux"
                // get their own image, and every other value gets the default image.
                switch (result.OsTemplate.Type.SystemName)
                {
                    case "windows":
                        result.OsTemplate.ImagePath = "windows.png";
                        break;
                    case "linux":
                        result.OsTemplate.ImagePath = "linux.png";
                        break;
                    default:
                        result.OsTemplate.ImagePath = "GarreRexCube.png";
                        break;
                }
            }

            return ApiResponse("", result);
        }

        /// <summary>
        /// The "~/" prefix puts this route under virtualization-server/{serverId} rather than the
        /// controller prefix; it returns only the Data part of the transaction result.
        /// </summary>
        [Route("~/virtualization-server/{serverId:int:min(1)}/virtual-machines", Name = "SystemVirtualMachinesList")]
        [HttpGet]
        public HttpResponseMessage SystemVirtualMachinesList(int serverId)
        {
            var result = _virtualizationServerTransaction.GetServerSystemVirtualMachinesList(serverId);

            return ApiResponse("", result.Data);
        }

        /// <summary>
        /// Also routed outside the controller prefix. The VM is identified by its GUID string
        /// together with the server id, and only the result's Data is returned.
        /// </summary>
        [Route("~/virtualization-server/{serverId:int:min(1)}/virtual-machines/{virtualMachineGuid}", 
            Name = "GetSystemVirtualMachineSettings")]
        [HttpGet]
        public HttpResponseMessage GetSystemVirtualMachineSettings(int serverId, string virtualMachineGuid)
        {
            var result = _virtualizationServerTransaction.GetServerSystemVirtualMachinesDetails(serverId,
                                                        virtualMachineGuid);
          
            return ApiResponse("", result.Data);
        }


        /// <summary>
        /// Deletes a VM. It refuses early via CheckIsOriginalVm and the dependency check, picks the
        /// provider and queues a Delete operation with history. It then posts a delete command
        /// whose arguments depend on whether the hosting server is a cluster provider.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}")]
        [HttpDelete]
        [Audit("VirtualMachines", "DeleteVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage DeleteVirtualMachine(int virtualMachineId)
        {
            var vm = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);
            // This overload is given the VM's GUID string rather than the VM object used by the
            // other actions.
            CheckIsOriginalVm(vm.VirtualMachineId);

            // Runs before any operation is queued, so a VM that still has dependencies leaves no
            // job behind.
            _virtualizationServerTransaction.CheckVirtualMachineDependencies(vm);

            // Reflection looks for a public property named "VM" on the runtime type of vm. When
            // the property is absent or its value is null, the provider is looked up by
            // vm.Server.Id; otherwise by the server's ClusterOppositePeerId.
            var provider = _providerTransaction.GetProviderById(vm.GetType().GetProperty
                ("VM")?.GetValue(vm) == null ? vm.Server.Id : vm.Server.ClusterOppositePeerId );

            // Created before the history item and the command, which both need operation.Id.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(ApiUserId, Guid.NewGuid(),
                $"Delete {vm.DisplayName}", vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Delete);

            var user = _userTransaction.GetApiUserCustomer(ApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          provider.EmailAddress,
                          "");
            // The VM object is passed as the last history argument, as in the update and transfer
            // actions.
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Delete {vm.DisplayName}", "1. Send delete Virtual Machine" +
            " request to server.", AppSettingsHelper.DefaultTimeoutInMinute,
            QueuedOperationEndpointPreProcessType.NotApplicable, false, ApiUserId, GetRequestParams(), false,
            vm);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
            ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            // The first argument is true for non-cluster-provider servers. Cluster-provider
            // servers get (false, GUID, the cluster configuration's PrimaryId), and others get
            // (true, GUID, null). The cluster configuration is loaded only in the cluster-provider
            // case.
            var cmd = command.ConstructCommand(!vm.Server.IsClusterProvider, vm.VirtualMachineId,
                !vm.Server.IsClusterProvider ? null :
                _clusterConfigurationTransaction.GetClusterConfiById(vm.ClusterConfiguration.Id).PrimaryId);

            // This overload posts the constructed command without a request DTO, to the
            // provisioning URL's delete path.
            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                    a => a.ProvisioningUrl, a => a.RequestDeleteVm,
                                    i => { });

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message, operationResult);
        }

        /// <summary>
        /// Returns a page of VMs flattened into VMDto rows. Each row has region, network,
        /// addresses, OS platform, limits, drives, license text, decrypted passwords and any
        /// failed-operation object. The key and IV used for decryption come from the first
        /// assignment of the current user's resource.
        /// </summary>
        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage ListVirtualMachines([FromUri]VirtualMachineSearchDto searchDto)
        {
            // A missing query string yields default search values, so sorting and paging fall back
            // to the DTO's defaults.
            searchDto = searchDto ?? new VirtualMachineSearchDto();
            // Sorting and paging are delegated to the transaction; the loop below only reshapes
            // result.Data.
            var result = _virtualizationServerTransaction.ListVirtualMachines(searchDto.SortAction,searchDto.SortField,
                searchDto.SortValue,searchDto.Page,searchDto.Rpp);

            var vmList = new List<VMDto>();

            agentEntities session = BRARENEX.Workflow.Apis.Helpers.SessionFactory.GetCurrentSession();

            // .Value throws InvalidOperationException when the API user has no TenantId.
            Int32 tenantId = _userTransaction.GetApiUser(this.ApiUserId).TenantId.Value;
            // The current user's resource id scopes both the assignment lookup and the license
            // metadata query inside the loop.
            Int32 resourceId = _cResourceTransaction.GetResource(CurrentUser.Resource.ResourceGuid, false, true).Id;

            // The assignment with the lowest Id supplies the provisioning pool whose Key and IV
            // decrypt every row's password. First throws InvalidOperationException when the
            // resource has no assignments.
            CResourceAssignment rscAssignment = session.CResourceAssignments.Where(r => r.CResourceId == resourceId).OrderBy(o => o.Id).First();

            string passwordText = String.Empty;

            // Each VMResult is copied field by field into a new VMDto; nothing is written back to
            // the entities.
            foreach (VMResult item in result.Data)
            {
                VMDto vmDto = new VMDto();
                vmDto.Id = item.Id;
                vmDto.Region = item.ProvisioningSubnet.ProvisioningPool.Region.DisplayName;
                vmDto.NetworkType = item.ProvisioningSubnet.ProvisioningVLAN.Type;
                vmDto.IpAddress = item.ProvisioningSubnet.ProvisioningVLAN.VLANID + "." + item.ProvisioningSubnet.Subnet.Replace("255", item.InternalIp.ToString());
                vmDto.CreationDate = item.CreationDate;
                vmDto.Role = item.ServerRole.DisplayName;
                vmDto.VMInternalId = item.Id;
                vmDto.Datacenter = item.Server.Region.DisplayName;
                vmDto.PublicInternetID = 147;
                // The environment label follows only the server's IsProductionSystem flag.
                vmDto.Environment = item.Server.IsProductionSystem ? DynamicCharacters.Production : DynamicCharacters.QA;
                vmDto.Name = item.DisplayName;
                vmDto.IsLock = item.IsLock;
                vmDto.PasswordExpirationDate = item.PasswordExpiryDate;
                // Both password fields receive the same value: the stored password decrypted with
                // the pool's Key and IV and PaddingMode.None.
                vmDto.AccountPassword = Encryption.DecryptString(rscAssignment.ProvisioningPool.Key, rscAssignment.ProvisioningPool.IV, item.Password, PaddingMode.None);
                vmDto.ManagerPassword = Encryption.DecryptString(rscAssignment.ProvisioningPool.Key, rscAssignment.ProvisioningPool.IV, item.Password, PaddingMode.None);

                vmDto.OsType = new OsTypeDto();
                vmDto.OsType.Id = item.OsTemplate.Type.Id;
                vmDto.OsType.DisplayName = item.OsTemplate.Type.DisplayName;
                vmDto.OsType.SystemName = item.OsTemplate.Type.SystemName;
                vmDto.Platform = new PlatFormDto();
                vmDto.Platform.Name = item.OsTemplate.DisplayName;
                // The platform type is the last space-separated word of the OS type's display
                // name, e.g. "Microsoft Windows" gives "Windows".
                vmDto.Platform.Type = item.OsTemplate.Type.DisplayName.Split(' ').Last();
                // The " - Bit" suffix is added only when that word is exactly "Windows". Version
                // "2019" and Bit 64 give "2019 64 - Bit"; for other types the bit value follows
                // the version with no suffix.
                vmDto.Platform.Version = item.OsTemplate.Version + " " + (vmDto.Platform.Type == "Windows" ? item.OsTemplate.Bit + " - Bit" : item.OsTemplate.Bit);
                vmDto.Cpu = item.Limits.CpuCores;
                vmDto.Ram = item.Limits.RamSizeMb;
                vmDto.HDSize = item.Limits.DdSizeMb;
                vmDto.Backup = "-";
                vmDto.Drives = new List<ManageVirtualMachineDrivesDto>();
                // Builds one drive entry per data store of the VM. The query is deferred, so it is
                // evaluated only when Drives is enumerated, for example when the response is
                // serialized.
                vmDto.Drives = (from DataStore b in item.DataStores
                                select new ManageVirtualMachineDrivesDto
                                {
                                    // VirtualMachineDataStores holds only the CreationDate of the
                                    // first link whose VirtualMachineId matches this VM, or null
                                    // when there is none. ServerDatastore is always null.
                                    Id = b.Id,
                                    DisplayName = b.DisplayName,
                                    State = b.State,
                                    SystemName = b.SystemName,
                                    VisualSizeGb = b.VisualSizeGb,
                                    Order = b.Order,
                                    ScsiAdapter = b.ScsiAdapter,
                                    ScsiLocation = b.ScsiLocation,
                                    SizeMb = b.SizeMb,
                                    ServerDatastore = null,
                                    VirtualMachineDataStores = (from VirtualMachineDataStore x in b.VirtualMachineDataStores where x.VirtualMachineId == item.VirtualMachineId select x).FirstOrDefault() != null ?
                                                               (from VirtualMachineDataStore x in b.VirtualMachineDataStores
                                                                where x.VirtualMachineId == item.VirtualMachineId
                                                                select new ManageVirtualMachineDataStoreDto
                                                                {
                                                                    CreationDate = x.CreationDate
                                                                }).FirstOrDefault() : null,
                                    DriveType = new ManageDriveTypeDto
                                    {
                                        Id = b.DriveType.Id,
                                        DisplayName = b.DriveType.DisplayName,
                                        SystemName = b.DriveType.SystemName
                                    }
                                });

                vmDto.State = item.VirtualizationServer.State;
                vmDto.IsBound = item.IsBound;

                vmDto.License = new ManageVirtualMachineLicenseDto();
                // Prefers the VM's own metadata entry with MetaKeyId 1; when none exists, a
                // VirtualMachineMetaData is built from the template's MetaKeyId 1 value. The
                // result can still be null if neither exists.
                var reserveVmLicense = ((from b in item.VirtualMachineMetaData where b.MetaKeyId == 1 && b.VirtualMachineId == item.VirtualMachineId select b).FirstOrDefault() ?? (from a in item.OsTemplate.OsTemplateMetaDataOsTemplates where a.MetaKeyId == 1 select new VirtualMachineMetaData { Value = a.Value }).FirstOrDefault());
                // The resource's MetaKeyId 10 entry with the lowest Id decides the text. A value
                // of exactly "true" gives "included", and any other value uses the license value
                // resolved above.
                vmDto.License.License = (from a in session.CResourceMetaDatas
                                         where a.MetaKeyId == 10
                                            && a.ResourceId == resourceId
                                         select new { a.Value, a.Id }).OrderBy(o => o.Id).FirstOrDefault().Value == "true" ? "included" : reserveVmLicense.Value;

                // The same decryption is repeated here to pass the plain password into the
                // failed-operation lookup.
                passwordText=Encryption.DecryptString(rscAssignment.ProvisioningPool.Key, rscAssignment.ProvisioningPool.IV, item.Password, PaddingMode.None);
                // Looks up a failed stored operation for this VM by its GUID, using the VM marker
                // and the controller's ServerId and ClientId.
                vmDto.OperationFailedObject = StoreOperation.GetOperationFailedObject(session, item.VirtualMachineId, DynamicCharacters.VM, this.ServerId, this.ClientId,passwordText);
                // A row needs attention exactly when a failed-operation object was found.
                vmDto.NeedsAttention = vmDto.OperationFailedObject != null;
                vmDto.NetworkDto = new ManageVirtualMachineNetworkDto();
                var ipAddress = item.ProvisioningSubnet.Subnet;
                vmDto.NetworkDto.IPAddress = ipAddress.Substring(0, ipAddress.Length - 1) + item.InternalIp;

                vmList.Add(vmDto);
            }

            return ApiResponse("", vmList);
        }

        [Route("{virtualMachineId:int:min(1)}/ip-addresses")]
        [HttpGet]
        public HttpResponseMessage GetVirtualMachineIpAddresses(int virtualMachineId)
        {
            BRARENEX.Workflow.Apis.Models.VirtualMachine.VirtualMachineManageDto vm = new Models.VirtualMachine.VirtualMachineManageDto();

            return ApiResponse("", vm);
        }

        [Route("{virtualMachineId:int:min(1)}/ip-addresses/{ipAddressId:int:min(1)}")]
        [HttpDelete]
        [Audit("VirtualMachines", "DeleteVmAssignedIpAddress", "virtualMachineId , ipAddressId", "")]
        public HttpResponseMessage DeleteVmAssignedIpAddress(int virtualMachineId, int ipAddressId)
        {
            return ApiResponse("");
        }

        /// <summary>
        /// Returns the VM's snapshots, as listed by the transaction for this VM and API user,
        /// wrapped in a SnapShotControllerDto.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/snapshots")]
        [HttpGet]
        public HttpResponseMessage GetAllSnapShots(int virtualMachineId)
        {
            var vm = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            BRARENEX.Workflow.Apis.Models.SnapShot.SnapShotControllerDto controllerDto = new Models.SnapShot.SnapShotControllerDto();
            // Snapshots are fetched with ApiUserId, not the tenant-conditional id computed above.
            controllerDto.SnapShots = _virtualizationServerTransaction.GetVmAllSnapShots(virtualMachineId,
                ApiUserId);

            return ApiResponse("", controllerDto);
        }

        /// <summary>
        /// Stamps the snapshot request with the VM's name, then queues an Update operation and a
        /// history entry under the tenant-conditional owner id. It returns a new, empty
        /// SnapShotControllerDto.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/snapshots")]
        [HttpPut]
        [ValidateModel]
        [Audit("VirtualMachines", "TakeSnapShot", "", "input.VirtualMachineName")]
        public HttpResponseMessage TakeSnapShot(int virtualMachineId, SnapShotDetailDto snapshot)
        {
            var vm = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            BRARENEX.Workflow.Apis.Models.SnapShot.SnapShotControllerDto controllerDto = new Models.SnapShot.SnapShotControllerDto();


            // The VM's name overwrites whatever VirtualMachineName the client sent.
            snapshot.VirtualMachineName = vm.Name;

            // Queued before the history item because the history needs operation.Id.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(),
            $"Take snapshot {vm.Name}", vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Update);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);

            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Take snapshot for {vm.Name}", "1. Send take Virtual Machine Snapshot request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, conditionalApiUserId,
            GetRequestParams(), false, ApiCallback.NotApplicable);


            return ApiResponse("", controllerDto);

        }

        /// <summary>
        /// Returns the VM with its ManageVirtualMachineSnapShots filled from the transaction's
        /// snapshot list for this API user.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/snapshots/{snapShotId}")]
        [HttpPut]
        [ValidateModel]
        [Audit("VirtualMachines", "ApplySnapShot", "", "input.VirtualMachineName")]
        public HttpResponseMessage ApplySnapShot(int virtualMachineId, SnapShotDetailDto snapshot)
        {
            var vm = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);
            vm.ManageVirtualMachineSnapShots =
                    _virtualizationServerTransaction.GetVmAllSnapShots(virtualMachineId, ApiUserId);

            return ApiResponse("", vm);
        }

        /// <summary>
        /// Resolves under the controller prefix as snapshots/{snapShotId}, so it is addressed by
        /// snapshot id alone without a VM id.
        /// </summary>
        [Route("snapshots/{snapShotId:int:min(1)}")]
        [HttpGet]
        [ValidateModel]
        [Audit("VirtualMachines", "ApplySnapShot", "", "input.VirtualMachineName")]
        public HttpResponseMessage GetSnapShotDetail(int snapShotId)
        {
            var snapShot = _virtualizationServerTransaction.GetVmSnapShotsDetail(snapShotId);

            return ApiResponse("", snapShot);
        }

        /// <summary>
        /// Loads the VM's snapshot list, then queues an Update operation and a history entry for
        /// the deletion under the tenant-conditional owner id. It returns the list as read at the
        /// start of the call.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/snapshots/{snapshotId:int:min(1)}")]
        [HttpDelete]
        [Audit("VirtualMachines", "DeleteVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage DeleteSnapShot(int virtualMachineId, int snapshotId)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            BRARENEX.Workflow.Apis.Models.SnapShot.SnapShotControllerDto controllerDto = new Models.SnapShot.SnapShotControllerDto();
            // Read before the operation is queued, so the response reflects the snapshots that
            // existed when the request arrived.
            controllerDto.SnapShots = _virtualizationServerTransaction.GetVmAllSnapShots(virtualMachineId, ApiUserId);
            var vm = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            // The VM's numeric Id, not its display name, labels this operation and its history
            // entry.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(), $"Delete VM {vm.Id}",
            vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Update);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);

            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Delete VM {vm.Id}", "Delete Virtual Machine snapshot.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, conditionalApiUserId,
            GetRequestParams(), false, ApiCallback.NotApplicable);

            return ApiResponse("", controllerDto);
        }

        /// <summary>
        /// Assigns extra IP addresses to a VM. The total is capped at four, then an Update
        /// operation and history entry are queued and the assignment command is posted.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/ip-addresses")]
        [HttpPut]
        [ValidateModel]
        [Audit("VirtualMachines", "AssignVmIpAddresses", "virtualMachineId", "")]
        public HttpResponseMessage AssignVmIpAddresses(int virtualMachineId, AssignVmIpAddressesDto assignVmIpAddressesDto)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            BRARENEX.Workflow.Apis.Models.VirtualMachine.VirtualMachineControllerDto controllerDto = new Models.VirtualMachine.VirtualMachineControllerDto();
            // Only the requested IP address ids are carried into the provisioning command.
            var assignVmToIpAddresses = new BRARENEX.Common.Provisioning.Dtos.Commands.AssignVmToIpAddresses
            {
                IpAddressIds = assignVmIpAddressesDto.IpAddressIds
            };

            controllerDto.Machine = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            // Existing plus requested addresses may total at most 4: 2 existing and 2 requested
            // pass, while 3 existing and 2 requested throw MaximumIpAddressExceeded before
            // anything is queued.
            if (controllerDto.Machine.ManageVirtualMachineIpAddresses.Count + assignVmToIpAddresses.IpAddressIds.Length > 4)
            {
                throw new UserFriendlyException(ErrorCode.MaximumIpAddressExceeded);
            }

            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(), $"Update {vm.Id}",
                vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Update);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);

            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Update", "Update virtual machine IP addresses.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, conditionalApiUserId,
            GetRequestParams(), false, ApiCallback.NotApplicable);

            _userTransaction.GetApiUserCustomer(ApiUserId, null, true);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
               ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            // The command addresses the VM by its numeric route id, unlike the power actions,
            // which use the GUID.
            var cmd = command.ConstructCommand(virtualMachineId, assignVmToIpAddresses);

            // The client's DTO is posted as the body to the provisioning URL's IP assignment path.
            var operationResult = command.ExecutePostCommand<AssignVmIpAddressesDto, VmOperationResult>(cmd, assignVmIpAddressesDto,
                               a => a.ProvisioningUrl, a => a.RequestAssignVmIpAddresses,
                                                                i => { });
            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,
                                                                    operationResult);
        }


        /// <summary>
        /// Changes a VM's password. It queues an Update operation and history entry under
        /// ApiUserId, then posts a ModifyVmPassword command. The callback copies the new password
        /// and the VM's database id onto the operation result.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/password")]
        [HttpPut]
        [Audit("VirtualMachines", "ChangePassword", "virtualMachineId", "")]
        public HttpResponseMessage ChangePassword(int virtualMachineId, ChangeVmPasswordDto changeVmPassword)
        {
            var vm = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            // The command carries only the new password; the VM is identified by the route id
            // passed to ConstructCommand.
            var passwordModified = new BRARENEX.Common.Provisioning.Dtos.Commands.ModifyVmPassword
            {
                NewPassword = changeVmPassword.Password
            };

            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(ApiUserId, Guid.NewGuid(), $"Change password {vm.DisplayName}",
                vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Update);

            var user = _userTransaction.GetApiUserCustomer(ApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Change password {vm.DisplayName}", "1. Send change virtual machine password request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, ApiUserId, 
            GetRequestParams(), false, ApiCallback.NotApplicable);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
            ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            var cmd = command.ConstructCommand(virtualMachineId, passwordModified);

            // The callback sets NewLoginPassword and VirtualMachineDbId on the result object i,
            // and that object is returned in the response body.
            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                    a => a.ProvisioningUrl, a => a.RequestChangePassword,
                                    i =>
                                    {
                                        i.NewLoginPassword = changeVmPassword.Password;
                                        i.VirtualMachineDbId = vm.Id;
                                    });

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,
                       operationResult);
        }

        /// <summary>
        /// Starts a VM: permission lookup, CheckIsOriginalVm, a Start operation and history entry,
        /// then a bodyless post to the start path addressed by the VM's GUID.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/start")]
        [HttpPut]
        [Audit("VirtualMachines", "StartVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage StartVirtualMachine(int virtualMachineId)
        {
            // Non-tenant callers are recorded with owner id 0 on the operation; the history entry
            // below uses ApiUserId instead.
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;
            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            // Must run before queuing so a rejected VM produces no operation.
            CheckIsOriginalVm(vm);

            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(), $"Start {vm.DisplayName}",
                vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Start);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Start {vm.DisplayName}", "1. Send start virtual machine request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, ApiUserId,
            GetRequestParams(), false, ApiCallback.NotApplicable);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
            ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            // This overload takes only the VM's GUID; no DTO is sent.
            var cmd = command.ConstructCommand(vm.VirtualMachineId);

            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                    a => a.ProvisioningUrl, a => a.RequestStartVm,
                                    i => { });

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,
                       operationResult);
        }

        /// <summary>
        /// Pauses (suspends) a VM. After the permission lookup and CheckIsOriginalVm, the full VM
        /// is loaded for its display name and server. A Pause operation and history entry are
        /// queued, and the suspend request is posted by GUID.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/pause")]
        [HttpPut]
        [Audit("VirtualMachines", "PauseVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage PauseVirtualMachine(int virtualMachineId)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            // The permission-check projection feeds CheckIsOriginalVm; the full entity is loaded
            // separately below.
            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            CheckIsOriginalVm(vm);

            // Loaded by the route id; it supplies DisplayName, Server and the VirtualMachineId
            // GUID used by the command.
            var virtualMachine = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(), $"Suspend {virtualMachine.DisplayName}",
                virtualMachine.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Pause);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          virtualMachine.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Suspend {virtualMachine.DisplayName}", "1. Send suspend virtual machine " +
            "request to server.", AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false,
            conditionalApiUserId, GetRequestParams(), false, ApiCallback.NotApplicable);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
            ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            var cmd = command.ConstructCommand(virtualMachine.VirtualMachineId);

            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                    a => a.ProvisioningUrl, a => a.RequestPauseVm,
                                                                         i => { });

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,
                          operationResult);
        }

        /// <summary>
        /// Resumes a paused VM through the same sequence as pause, posting to the resume path.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/resume")]
        [HttpPut]
        [Audit("VirtualMachines", "PauseVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage ResumeVirtualMachine(int virtualMachineId)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            CheckIsOriginalVm(vm);

            // Loaded by the permission-check result's Id rather than directly by the route id.
            var virtualMachine = _virtualizationServerTransaction.GetVirtualMachineById(vm.Id);

            // Recorded with QueuedOperationType.Pause, the same type the pause, reboot and
            // shutdown actions use.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(),
                $"Resume {virtualMachine.DisplayName}",
                virtualMachine.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Pause);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          virtualMachine.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Resume {virtualMachine.DisplayName}", "1. Send resume virtual machine request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false,
            conditionalApiUserId, GetRequestParams(), false, ApiCallback.NotApplicable);

             _userTransaction.GetApiUserCustomer(ApiUserId, null, true);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
               ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            var cmd = command.ConstructCommand(virtualMachine.VirtualMachineId);

            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                    a => a.ProvisioningUrl, a => a.RequestResumeVm,
                                                                         i => { });

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,
                                      operationResult);
        }

        /// <summary>
        /// Reboots a VM: the same check, load, queue and history sequence, then a bodyless post to
        /// the reboot path addressed by the VM's GUID.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/reboot")]
        [HttpPut]
        [Audit("VirtualMachines", "RebootVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage RebootVirtualMachine(int virtualMachineId)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            CheckIsOriginalVm(vm);

            var virtualMachine = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            // Also recorded as a Pause-type operation, labelled "Reboot" with the VM's display
            // name.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(),
                $"Reboot {virtualMachine.DisplayName}", virtualMachine.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute,
                QueuedOperationType.Pause);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);

            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          virtualMachine.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Reboot {virtualMachine.DisplayName}", "1. Send reboot virtual machine request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, conditionalApiUserId,
            GetRequestParams(), false, ApiCallback.NotApplicable);

            _userTransaction.GetApiUserCustomer(ApiUserId, null, true);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
          ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            var cmd = command.ConstructCommand(virtualMachine.VirtualMachineId);

            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                    a => a.ProvisioningUrl, a => a.RequestRebootVm,
                                                                         i => { });

            return ApiResponse((HttpStatusCode) operationResult.StatusValue, operationResult.Message,
                                      operationResult);
        }

        /// <summary>
        /// Shuts a VM down through the same sequence, posting to the shutdown path; the operation
        /// is labelled "Stop".
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/shutdown")]
        [HttpPut]
        [Audit("VirtualMachines", "ShutdownVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage ShutdownVirtualMachine(int virtualMachineId)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            CheckIsOriginalVm(vm);

            var virtualMachine = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);

            // Like the other power actions except start, the operation type is Pause.
            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(),
                $"Stop {virtualMachine.DisplayName}", virtualMachine.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute,
                 QueuedOperationType.Pause);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          virtualMachine.Server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Stop {virtualMachine.DisplayName}", "1. Send shutdown request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, conditionalApiUserId, 
            GetRequestParams(), false, ApiCallback.NotApplicable);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
          ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);
            var cmd = command.ConstructCommand(virtualMachine.VirtualMachineId);

            var operationResult = command.ExecutePostCommand<VmOperationResult>(cmd,
                                 a => a.ProvisioningUrl, a => a.RequestShutdownVm,
                                                                      i => { });

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message,
                                      operationResult);
        }

        /// <summary>
        /// Imports an existing VM onto a server that supports the requested region. The role is
        /// checked against that server, and a Create operation and history entry are queued.
        /// CreateVm records the VM with fresh GUIDs, and a fixed success message is returned.
        /// </summary>
        [Route("importvm")]
        [HttpPost]
        [ValidateModel]
        [Audit("VirtualMachines", "ImportVirtualMachine", "", "input.DisplayName")]
        public HttpResponseMessage ImportVirtualMachine(ImportVmDto input)
        {
            // The server is chosen by region id, not by server id.
            var server = _serversTransaction.GetServerWithSupportedRegion(input.ServerRegionId);
            var roles = server.Roles.ToList();
            // The request is rejected with RoleNotInCluster unless one of the server's roles has
            // the requested RoleId; an empty role list always rejects.
            if (!roles.Any(a => a.RoleId == input.RoleId))
                throw new UserFriendlyException(ErrorCode.RoleNotInCluster, ErrorCodeToString(ErrorCode.RoleNotInCluster));

            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(ApiUserId, Guid.NewGuid(), $"Create {input.Id}",
                server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Create);

            var user = _userTransaction.GetApiUserCustomer(ApiUserId, null, true);
            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          server.EmailAddress,
                          null,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Create {input.Id}", "1. Send create Virtual Machine request to server.",
            AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationEndpointPreProcessType.NotApplicable, false, ApiUserId, 
            GetRequestParams(), false, ApiCallback.NotApplicable);

            var session = SessionFactory.GetCurrentSession();

            var template = _osTemplatesTransaction.GetTemplateSystemName(input.OSTemplateId);

            // Fresh GUIDs supply the VM's GUID and its string form, and an empty uint array and
            // empty strings fill the unused slots. The template name, the server's production
            // flag, the operation id, the resource assignment type and the cluster configuration
            // are passed through from the request and the lookups above.
            var result = _virtualizationServerTransaction.CreateVm(Guid.NewGuid(), Guid.NewGuid().ToString(),
                input.DisplayName, input.Id, new uint[] { }, input.RoleId, input.ServerRegionId, input.Password,
                input.Username, AppSettingsHelper.DefaultTimeoutInMinute, null,"", template, server.IsProductionSystem,
                null, operation.Id, true, input.RequestedResourceAssignmentType, input.ClusterConfigurationId);
            // The response is always 200 with this message once CreateVm returns; provisioning
            // continues after the request ends.
            var message = "The Virtual Machine has been successfully created and is being provisioned";
            return ApiResponse(HttpStatusCode.OK, message, result);
        }

        /// <summary>
        /// Moves a VM to another server. The destination's cluster configuration must have an
        /// active cluster, and at least one side must be a cluster provider. An Update operation
        /// and history entry are queued, the transfer request is posted, and the transaction then
        /// records the move.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/transfer")]
        [HttpPut]
        [ValidateModel]
        [Audit("VirtualMachines", " ", "TransferVirtualMachine", "virtualMachineId")]
        public HttpResponseMessage TransferVirtualMachine(int virtualMachineId, TransferVmDto input)
        {
            var conditionalApiUserId = !CurrentUser.IsTenant ? 0 : ApiUserId;

            var vm = _virtualizationServerTransaction.GetVirtualMachineForPermissionCheck(virtualMachineId);

            var sourceServer = _serversTransaction.GetServerById(vm.Server.Id);
            var destinationServer = _serversTransaction.GetServerById(input.ServerId);

            // Only a non-cluster-provider destination has its cluster configuration checked; a
            // null ActiveCluster throws NoActiveCluster before anything is queued.
            if (!destinationServer.IsClusterProvider)
            {
                var clusterConfig = _clusterConfigurationTransaction.GetClusterConfiById((input.ClusterConfigurationId));

                if (clusterConfig.ActiveCluster == null)
                {
                    throw new UserFriendlyException(ErrorCode.NoActiveCluster,
                        ErrorCodeToString(ErrorCode.NoActiveCluster));
                }
            }

            // A transfer between two non-cluster-provider servers is rejected. Source cluster
            // provider to non-cluster-provider destination passes, and so do both other
            // combinations that involve a cluster provider.
            if (!sourceServer.IsClusterProvider && !destinationServer.IsClusterProvider)
            {
                throw new UserFriendlyException(ErrorCode.TransferNotAllowed,
                    ErrorCodeToString(ErrorCode.TransferNotAllowed));
            }

            // The provider is looked up with the VM's current server id; its address goes into the
            // email DTO with the user's and server's.
            var provider = _providerTransaction.GetProviderById(vm.Server.Id);

            var operation = _queuedOperationTransaction.CreateNewQueuedOperation(conditionalApiUserId, Guid.NewGuid(), $"Transfer {vm.Id}",
                vm.Server.Id, AppSettingsHelper.DefaultTimeoutInMinute, QueuedOperationType.Update);

            var user = _userTransaction.GetApiUserCustomer(conditionalApiUserId, null, true);

            var apiEmailAddressesDto = new ApiEmailAddressesDto(
                          user.EmailAddress,
                          vm.Server.EmailAddress,
                          provider.EmailAddress,
                          "");
            _queuedOperationTransaction.CreateJobHistoryItem(operation.Id, null, Guid.NewGuid(),
            GetUserNameFromToken(), $"Transfer {vm.Id}", "Update virtual machine server.", AppSettingsHelper.DefaultTimeoutInMinute,
            QueuedOperationEndpointPreProcessType.NotApplicable, false, ApiUserId, GetRequestParams(), false, vm);

            IEndpointExecutionCommand command = new EndpointExecutionCommand(SessionFactory, operation.Id,
                         ApiUserId, null, null, null, AppSettingsHelper.DefaultTimeoutInMinute);

            // The command carries the VM's PrimaryId, the destination server id and the
            // destination cluster configuration's PrimaryId.
            var cmd = command.ConstructCommand(vm.PrimaryId, input.ServerId,
                _clusterConfigurationTransaction.GetClusterConfiById(input.ClusterConfigurationId).PrimaryId);


            var operationResult = command.ExecutePostCommand<TransferVmDto, VmOperationResult>(cmd, input,
                                    a => a.ProvisioningUrl, a => a.RequestTransfer,
                                    i => { });

            // Runs after the provisioning request has been posted, with the same queued operation,
            // to update the stored VM for the target cluster configuration.
            _virtualizationServerTransaction.TransferVm(vm, operation, input.ClusterConfigurationId);

            return ApiResponse((HttpStatusCode)operationResult.StatusValue, operationResult.Message, operationResult);

        }


        /// <summary>
        /// Returns a small anonymous object with lower-case keys: state, needsUpdate (from
        /// NeedsAttention) and itemId.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/state", Name = "GetVirtualMachineCurrentState")]
        [HttpGet]
        public HttpResponseMessage GetVirtualMachineCurrentState(int virtualMachineId)
        {
            var result = _virtualizationServerTransaction.GetVirtualMachineById(virtualMachineId);
            var newState = new
            {
                state = result.State,
                needsUpdate = result.NeedsAttention,
                itemId = result.Id
            };

            return ApiResponse("", newState);
        }

        /// <summary>
        /// Delegates to ChangeGuestUserPassword with the route id and the newGuestPassword from the
        /// body, and returns its result as data.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/fetchpassword", Name = "FetchMachinePassword")]
        [HttpPut]
        public HttpResponseMessage FetchMachinePassword(int virtualMachineId, FetchMachinePasswordDto input)
        {
            return ApiResponse("",
                _virtualizationServerTransaction.ChangeGuestUserPassword(virtualMachineId, input.newGuestPassword));
        }

        /// <summary>
        /// Serves a VM thumbnail as image/jpg. When the transaction returns no image, a generated
        /// initials image is used. The ETag's last segment tells the two cases apart, so cached
        /// copies are replaced when a real image becomes available.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/thumbnail", Name = "GetVirtualMachineThumbnail")]
        [HttpGet]
        public HttpResponseMessage GetVirtualMachineThumbnail(int virtualMachineId)
        {
            var thumbnailId = 2;
            var memoryStream = _virtualizationServerTransaction.GetVirtualMachineThumbnail(virtualMachineId);
            // 2 marks a real thumbnail and 1 the generated fallback.
            thumbnailId = memoryStream == null ? 1 : thumbnailId;
            var httpResponseMessage = new HttpResponseMessage();         
            // The fallback comes from MakeInitialsThumbnail called on the integer 500. Otherwise
            // .Result blocks until the transaction's task completes and its stream becomes the
            // content.
            httpResponseMessage.Content = new StreamContent(memoryStream == null ? 500.MakeInitialsThumbnail() : memoryStream.Result);
            httpResponseMessage.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("image/jpg");
            // A weak ETag of the form "id:id:kind"; VM 42 with a real image gives W/"42:42:2".
            httpResponseMessage.Headers.ETag = new EntityTagHeaderValue($"\"{virtualMachineId}:{virtualMachineId}:{thumbnailId}\"", true);
            // Varies on the authorization header so shared caches do not serve one caller's image
            // to another.
            httpResponseMessage.Headers.Vary.Add(Conts.AUTHORIZATION);
            // Private caching only, for up to four hours (14400 seconds).
            httpResponseMessage.Headers.CacheControl = new CacheControlHeaderValue
            {
                Private = true,
                MaxAge = new TimeSpan(4, 0, 0)
            };
            return httpResponseMessage;
        }
    }
}
