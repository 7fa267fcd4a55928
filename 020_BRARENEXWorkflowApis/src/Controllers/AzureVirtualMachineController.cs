/*
 * Exposes HTTP endpoints under azure/virtual-machines to create, read, list, delete, start,
 * reboot, shut down and transfer cloud virtual machines, and to read their current state. Most
 * handlers follow one path: load the VM record, resolve the acting user with
 * ConditionalGetUserIdForDataSet, reply 412 when that id is zero or negative, test role flags and
 * the user-permission transaction, then call a transaction service. Delete, start, reboot and
 * shutdown do not touch the machine directly. They enqueue an operation and return the queue
 * record. Creation builds an api_server row from provider, OS template and server-role lookups and
 * passes it to AddConnectAzureServer. Every dependency arrives through the constructor and is held
 * in a read-only field.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using BRARENEX.Common;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.CloudVirtualization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action in the controller sits under this route prefix and passes through the
    /// ValidateRights filter before its body runs.
    /// </summary>
    [RoutePrefix("azure/virtual-machines")]
    [ValidateRights]
    public class AzureVirtualMachineController : BaseController
    {
        /// <summary>
        /// Transaction services injected through the constructor; each is set once there and only
        /// read afterwards, so handlers share no mutable state.
        /// </summary>
        private readonly IUserPermissionsTransaction _iuserPermTransaction;
        private readonly IAzureVirtualMachinesTransaction _iCommonCloudVmTransaction;
        private readonly IServersTransaction _iServersTransaction;
        private readonly ICloudOsTemplatesTransaction _iOsCloudTemplatesTransaction;
        private readonly IUserTransaction _iUserTransaction;
        private readonly IEmailHelperTransaction _iEmailHelperTransaction;
        private readonly IServerResourcesReportTransaction _iServerResourceTransaction;
        private readonly IProviderTransaction _iProviderTransaction;
        private readonly ICResourceTransaction _ICResourceTransaction;
        private readonly IQueuedOperationTransaction _iQueuedOperationTransaction;
        private readonly IOrganizationTransaction _iOrganizationTransaction;

        /// <summary>
        /// Only assigns each injected service to its matching field; the parameter order differs
        /// from the field order, so match by type when adding a dependency.
        /// </summary>
        public AzureVirtualMachineController(IAzureVirtualMachinesTransaction azureVirtualMachinesTransaction,
             IUserPermissionsTransaction userPermTransaction, IServersTransaction serversTransaction,
             ICloudOsTemplatesTransaction osCloudTemplatesTransaction,
             IUserTransaction userTransaction, IEmailHelperTransaction emailHelperTransaction,
             IServerResourcesReportTransaction serverResourceTransaction, IProviderTransaction providerTransaction,
             ICResourceTransaction cResourceTransaction, IQueuedOperationTransaction queuedOperationTransaction,
            IOrganizationTransaction organizationTransaction)
        {
            _iOrganizationTransaction = organizationTransaction;

            _iuserPermTransaction = userPermTransaction;
            _iCommonCloudVmTransaction = azureVirtualMachinesTransaction;
            _iProviderTransaction = providerTransaction;
            _iQueuedOperationTransaction = queuedOperationTransaction;
            _iServersTransaction = serversTransaction;
            _iOsCloudTemplatesTransaction = osCloudTemplatesTransaction;
            _iUserTransaction = userTransaction;
            _iEmailHelperTransaction = emailHelperTransaction;
            _iServerResourceTransaction = serverResourceTransaction;
            _ICResourceTransaction = cResourceTransaction;
        }

        /// <summary>
        /// POST to the prefix root. Checks the provider, OS template and server role, resolves and
        /// authorizes the acting user, builds an api_server and persists it with the VHD URL;
        /// replies 200 with the stored record, otherwise 400, 403, 404 or 412.
        /// </summary>
        [Route("")]
        [HttpPost]
        [Audit("AzureVirtualMachines", "AddAzureVirtualMachine", "", "input.DisplayName")]
        [ValidateModel]
        public HttpResponseMessage AddAzureVirtualMachine(CloudAddVmDto input)
        {
            // Guards against a null body before any property of input is read.
            if (input == null)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.ModelCannotBeEmpty);


            // Both lookups run before either is checked; a missing template or a missing provider
            // each gives the same generic 400.
            var providerData = _iProviderTransaction.GetProviderById(input.ProviderId);
            var osTemplatedata = _iOsCloudTemplatesTransaction.GetById(input.OsCoreionId);
            if (osTemplatedata == null)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.BadRequest);
            }
            if (providerData == null)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.BadRequest);
            }
            // The role is looked up with the provider's type as well as the role id; its
            // server_types entry later sets ServerTypeId, so the type check below depends on this
            // lookup.
            var serverrole = _iServerResourceTransaction.GetRoleById(providerData.ProviderType, input.ServerRoleId);
            if (serverrole == null)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.BadRequest);
            }


            // Passes the requested owner and three WP roles; a result of zero or less means no
            // acting user could be resolved for this owner, answered with 412 before any rights
            // check.
            var conditionalApiUserId = ConditionalGetUserIdForDataSet(input.OwnerId, WP.Administrator, WP.TenantAdmin, WP.GroupAdmin);
            if (conditionalApiUserId <= 0)
            {
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                   Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);
            }
            // Access is granted when any one holds: the caller is a global administrator, the
            // permission transaction reports admin rights over the owner in the organization, the
            // resolved user is the owner, or the caller is power-user-plus or tenant admin.
            // Otherwise the request ends with 403.
            if (!(CurrentUserIsAdministrator ||
                  _iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, input.OwnerId, input.OrganizationId) || conditionalApiUserId == input.OwnerId || CurrentUserIsPowerUserPlus || CurrentUserIsTenantAdmin))
            {
                return Request.CreateErrorResponse(HttpStatusCode.Forbidden, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }

            // The new record starts with status InProgress and no error message; CreatedOn uses
            // local server time and CreatedById is the resolved acting user, not necessarily the
            // owner.
            var server = new api_server();
            server.CreatedOn = DateTime.Now;
            server.CreatedById = conditionalApiUserId;
            server.Notes = input.Notes;
            server.Name = input.DisplayName;
            server.ServerRoleId = input.ServerRoleId;
            // The server type comes from the role's server type and not from the request, so the
            // client picks a type only indirectly through ServerRoleId.
            server.ServerTypeId = serverrole.server_types.Id;
            server.Status = HcEnums.HcOperationStatus.InProgress.ToString();
            server.ErrorMessage = null;
            server.HostServerId = input.HostServerId;
            // IsLinux first follows the OS template; the MultiOsVmHost branch below may override
            // it.
            server.IsLinux = osTemplatedata.IsLinux;
            server.ProviderId = input.ProviderId;

            server.OrganizationId = input.OrganizationId;
            server.OwnerId = input.OwnerId;

            // The domain is copied from the organization record looked up by the request's
            // OrganizationId.
            server.DomainId = _iOrganizationTransaction.GetById(input.OrganizationId).DomainId;

            #region server type checking
            // Only three server types are accepted. VirtualMachine and PhysicalVmHost keep the
            // values set so far, MultiOsVmHost forces IsLinux to false whatever the template says,
            // and any other type id ends the request with 404 naming the type.
            switch ((HcEnums.HcServerType)server.ServerTypeId)
            {
                case HcEnums.HcServerType.VirtualMachine:
                    break;
                case HcEnums.HcServerType.PhysicalVmHost:
                    break;
                case HcEnums.HcServerType.MultiOsVmHost:
                    server.IsLinux = false;
                    break;
                default:
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                        string.Format("The given server type '{0}' is not valid or not supported!",
                            HcEnums.ServerTypeId.ToString(server.ServerTypeId)));
            }

            #endregion
            #region

            // Chooses which id is stored as the operating system: for a CResource whose provider
            // type is Ibm the raw input.OsCoreionId is kept, for any other provider type the
            // loaded template's Id is used.
            var cresource = _ICResourceTransaction.GetCResourceByProviderId(input.ProviderId);


            if (cresource != null)
            {
                switch (cresource.ProviderType)
                {
                    case (int)HcEnums.HcProviderType.Ibm:
                        server.ServerOperatingSystemId = input.OsCoreionId;
                        break;
                    default:
                        server.ServerOperatingSystemId = osTemplatedata.Id;
                        break;
                }
            }
            else
            {
                // When the provider has no CResource record, the template's Id is used, the same
                // as the non-Ibm case.
                server.ServerOperatingSystemId = osTemplatedata.Id;
            }

            #endregion
            #region create new server, if no machine is assigned (by waitingservercreate service)
            // AddConnectAzureServer gets the prepared record and input.VhdUrl; what it returns,
            // not the local server object, becomes the response body.
            api_server server1 = null;
            try
            {
                server1 = _iServersTransaction.AddConnectAzureServer(server, input.VhdUrl);
                try
                {
                    // Runs in its own try with an empty catch, so a failure while logging neither
                    // loses the created server nor turns the reply into 400.
                    _iServersTransaction.LogServersCreated(server.OwnerId);
                }
                catch { }
            }
            catch (ArgumentException edx)
            {
                // An ArgumentException from the transaction passes its message straight to the
                // client; any other exception becomes a generic 400 without details.
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, edx.Message);
            }
            catch (Exception)
            {

                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.BadRequest);
            }
            #endregion

            return Request.CreateResponse(HttpStatusCode.OK, server1);
        }

        /// <summary>
        /// PUT on a single VM id, guarded by the same model validation and audit attribute as
        /// creation.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}")]
        [HttpPut]
        [Audit("AzureVirtualMachines", "UpdateAzureVirtualMachine", "", "input.DisplayName")]
        [ValidateModel]
        public HttpResponseMessage UpdateAzureVirtualMachine(int virtualMachineId, CloudAddVmDto input)
        {
            if (input == null)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.ModelCannotBeEmpty);
            // The id in the route must equal input.Id; a mismatch is rejected with 400 before any
            // lookup.
            if (input.Id != virtualMachineId)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest,
                    "Client Error: 'providerId' must match with value of 'provider.id', but are different!");

            // An OrganizationId of 0 is rejected here because the permission check below is scoped
            // to that organization.
            if (input.OrganizationId == 0)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.OrganizationIdIsRequired);
            }

            // Same user resolution and the same five-way rights test as in AddAzureVirtualMachine.
            var conditionalApiUserId = ConditionalGetUserIdForDataSet(input.OwnerId, WP.Administrator, WP.TenantAdmin, WP.GroupAdmin);
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);
            if (!(CurrentUserIsAdministrator ||
                  _iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, input.OwnerId, input.OrganizationId) || conditionalApiUserId == input.OwnerId || CurrentUserIsPowerUserPlus || CurrentUserIsTenantAdmin))
            {
                return Request.CreateErrorResponse(HttpStatusCode.Forbidden, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }

            return Request.CreateErrorResponse(HttpStatusCode.Forbidden, Resources.ErrorMessages.UserIsNotAuthorized);
        }

        /// <summary>
        /// Named route for the details of one VM. Resolves the acting user without an owner hint
        /// and loads the model scoped by that id; a null model gives 404 with the id in the
        /// message.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}", Name = "GetAzureVmDetails")]
        [HttpGet]
        public HttpResponseMessage GetAzureVmDetails(int virtualMachineId)
        {
            var conditionalApiUserId = ConditionalGetUserIdForDataSet();
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);

            var cloudVmDto = _iCommonCloudVmTransaction.GetServerModel(virtualMachineId, conditionalApiUserId);

            if (cloudVmDto == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));

            // Returns 403 only when the caller is not the owner and is neither global
            // administrator nor admin over the owner in the VM's organization. Unlike creation,
            // power-user-plus and tenant-admin flags are not consulted. Example: owner 5, caller
            // 9, no admin flags, permission check false gives 403.
            if ((cloudVmDto.ApiServer.OwnerId != conditionalApiUserId) && (!CurrentUserIsAdministrator && !_iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, cloudVmDto.ApiServer.OwnerId, cloudVmDto.OrganizationId)))
            {
                return Request.CreateErrorResponse(HttpStatusCode.Forbidden, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, cloudVmDto);
            }
        }

        /// <summary>
        /// DELETE does not remove the machine itself; it queues a ServerDelete operation and
        /// replies 200 with the queue record.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}")]
        [Audit("AzureVirtualMachines", "DeleteAzureVirtualMachine", "virtualMachineId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteAzureVirtualMachine(int virtualMachineId)
        {
            // virtualMachineId addresses the Azure VM record; its ServerId then addresses the
            // server row whose Id is what gets queued.
            var model = _iCommonCloudVmTransaction.GetById(virtualMachineId);

            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));

            // The user is resolved against the VM's owner, so a caller outside that owner's tenant
            // stops here with 412.
            var conditionalApiUserId = ConditionalGetUserIdForDataSet(model.OwnerId);
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);

            var server = _iServersTransaction.GetById(model.ServerId);
            if (server == null)
            {
                // A missing server row is answered with 400 and the rights message rather than
                // 404.
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }
            else
            {
                // Because && binds tighter than ||, the reseller branch needs both the reseller
                // flag and the permitted-tree check; a null server OwnerId is passed to that check
                // as 0. Tenant admin and power-user-plus are not enough for delete, unlike start,
                // reboot and shutdown.
                if (CurrentUserIsSuperAdmin || conditionalApiUserId == server.OwnerId ||
                    _iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, server.OwnerId, model.OrganizationId) || CurrentUserIsReseller && _iuserPermTransaction.IsUserAvailableInPermittedTree(conditionalApiUserId, server.OwnerId ?? 0))
                {
                    // The queued entry records the acting user, the operation, the server id, the
                    // value 1 and the server id again; the client learns only that the operation
                    // was queued, not that it finished.
                    var queue = _iQueuedOperationTransaction.AddQueuedOperation(conditionalApiUserId, HcEnums.HcRsServerOperation.ServerDelete, server.Id, 1, server.Id);
                    return Request.CreateResponse(HttpStatusCode.OK, queue);
                }
                else
                {
                    return Request.CreateErrorResponse(HttpStatusCode.Forbidden,
                        Resources.ErrorMessages.NoRightsToDoOperationOrServer);
                }
            }

        }

        /// <summary>
        /// GET on the prefix root binds the search DTO from the query string. The resolved user
        /// only gates the request with 412; the DTO goes to GetListServerModel unchanged.
        /// </summary>
        [Route("")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListAzureVirtualMachines([FromUri] CloudVirtualMachineSearchDto searchDto)
        {

            var conditionalApiUserId = ConditionalGetUserIdForDataSet();
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);
            return Request.CreateResponse(HttpStatusCode.OK, _iCommonCloudVmTransaction.GetListServerModel(searchDto));
        }

        /// <summary>
        /// Queues ServerStart. Follows the same steps as delete, but the rights test also accepts
        /// tenant admin and power-user-plus and has no reseller branch.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/start")]
        [HttpPut]
        [Audit("AzureVirtualMachines", "StartAzureVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage StartAzureVirtualMachine(int virtualMachineId)
        {
            var model = _iCommonCloudVmTransaction.GetById(virtualMachineId);
            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));
            var conditionalApiUserId = ConditionalGetUserIdForDataSet(model.OwnerId);
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);
            var server = _iServersTransaction.GetById(model.ServerId);

            if (server == null)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }
            else
            {
                // Any one of super admin, owner, admin over the owner in the VM's organization,
                // tenant admin or power-user-plus is enough to queue the start.
                if (CurrentUserIsSuperAdmin || conditionalApiUserId == server.OwnerId ||
                    _iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, server.OwnerId, model.OrganizationId) || CurrentUserIsTenantAdmin || CurrentUserIsPowerUserPlus)
                {
                    var queue = _iQueuedOperationTransaction.AddQueuedOperation(conditionalApiUserId, HcEnums.HcRsServerOperation.ServerStart, server.Id, 1, server.Id);
                    return Request.CreateResponse(HttpStatusCode.OK, queue);
                }
                else
                {
                    return Request.CreateErrorResponse(HttpStatusCode.Forbidden,
                        Resources.ErrorMessages.NoRightsToDoOperationOrServer);
                }
            }
        }

        /// <summary>
        /// Queues ServerRestart with the same lookups, 412/400/403 outcomes and rights test as
        /// StartAzureVirtualMachine.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/reboot")]
        [HttpPut]
        [Audit("AzureVirtualMachines", "RebootAzureVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage RebootAzureVirtualMachine(int virtualMachineId)
        {
            var model = _iCommonCloudVmTransaction.GetById(virtualMachineId);
            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));
            var conditionalApiUserId = ConditionalGetUserIdForDataSet(model.OwnerId);
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);
            var server = _iServersTransaction.GetById(model.ServerId);

            if (server == null)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }
            else
            {
                if (CurrentUserIsSuperAdmin || conditionalApiUserId == server.OwnerId ||
                    _iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, server.OwnerId, model.OrganizationId) || CurrentUserIsTenantAdmin || CurrentUserIsPowerUserPlus)
                {
                    // The reply is 200 with the queue record as soon as the restart is enqueued,
                    // before the restart itself happens.
                    var queue = _iQueuedOperationTransaction.AddQueuedOperation(conditionalApiUserId, HcEnums.HcRsServerOperation.ServerRestart, server.Id, 1, server.Id);

                    return Request.CreateResponse(HttpStatusCode.OK, queue);
                }
                else
                {
                    return Request.CreateErrorResponse(HttpStatusCode.Forbidden,
                        Resources.ErrorMessages.NoRightsToDoOperationOrServer);
                }
            }
        }

        /// <summary>
        /// Queues ServerShutdown with the same lookups and rights test as start and reboot.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/shutdown")]
        [HttpPut]
        [Audit("AzureVirtualMachines", "ShutdownAzureVirtualMachine", "virtualMachineId", "")]
        public HttpResponseMessage ShutdownAzureVirtualMachine(int virtualMachineId)
        {
            var model = _iCommonCloudVmTransaction.GetById(virtualMachineId);
            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));
            var conditionalApiUserId = ConditionalGetUserIdForDataSet(model.OwnerId);
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);
            var server = _iServersTransaction.GetById(model.ServerId);

            if (server == null)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.NoRightsToDoOperationOrServer);
            }
            else
            {

                if (CurrentUserIsSuperAdmin || conditionalApiUserId == server.OwnerId ||
                    _iuserPermTransaction.CurrentUserIsAdmin(conditionalApiUserId, server.OwnerId, model.OrganizationId) || CurrentUserIsTenantAdmin || CurrentUserIsPowerUserPlus)
                {
                    var queue = _iQueuedOperationTransaction.AddQueuedOperation(conditionalApiUserId, HcEnums.HcRsServerOperation.ServerShutdown, server.Id, 1, server.Id);
                    return Request.CreateResponse(HttpStatusCode.OK, queue);
                }
                else
                {
                    return Request.CreateErrorResponse(HttpStatusCode.Forbidden,
                        Resources.ErrorMessages.NoRightsToDoOperationOrServer);
                }
            }
        }


        /// <summary>
        /// Changes a VM's owner. Unlike the power actions, the transfer is done synchronously
        /// through TransferApiServer rather than queued.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/transfer")]
        [Audit("AzureVirtualMachines", " ", "TransferAzureVirtualMachine", "virtualMachineId")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage TransferAzureVirtualMachine(int virtualMachineId, TransferCloudVmDto input)
        {
            // A null body gives 400 before the VM is looked up.
            if (input == null)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.ModelCannotBeEmpty);

            var model = _iCommonCloudVmTransaction.GetById(virtualMachineId);
            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));

            var conditionalApiUserId = ConditionalGetUserIdForDataSet(model.OwnerId);
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);

            var server = _iServersTransaction.GetById(model.ServerId);
            // Here a missing server row gives the ServerNotFound message, where the power actions
            // use the rights message.
            if (server == null)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, Resources.ErrorMessages.ServerNotFound);

            // Only a super admin, or a user SecUtility.IsAdminOfOrganization accepts for the VM's
            // organization, may transfer; owners, tenant admins and power users without that admin
            // role get 403.
            if (CurrentUserIsSuperAdmin ||
                SecUtility.IsAdminOfOrganization(_iuserPermTransaction, model.OrganizationId,
                    conditionalApiUserId))
            {
                // The transfer result's IsSucceed picks the reply: 200 with its Message text, or
                // 500 with the same Message.
                var result = _iServersTransaction.TransferApiServer(server.Id, input.NewOwnerId, null);
                return result.IsSucceed
                    ? Request.CreateResponse(HttpStatusCode.OK, result.Message)
                    : Request.CreateErrorResponse(HttpStatusCode.InternalServerError, result.Message);
            }
            return Request.CreateErrorResponse(HttpStatusCode.Forbidden, Resources.ErrorMessages.UserIsNotAuthorized);
        }


        /// <summary>
        /// Named route returning the live state of one VM. The model is loaded with a null user id,
        /// and the user is then resolved against the model's ApiServer owner.
        /// </summary>
        [Route("{virtualMachineId:int:min(1)}/state", Name = "GetAzureVirtualMachineCurrentState")]
        [HttpGet]
        public HttpResponseMessage GetAzureVirtualMachineCurrentState(int virtualMachineId)
        {
            var model = _iCommonCloudVmTransaction.GetServerModel(virtualMachineId, null);
            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound,
                    string.Format(Resources.ErrorMessages.ServerById, virtualMachineId));

            var conditionalApiUserId = ConditionalGetUserIdForDataSet(model.ApiServer.OwnerId);
            // A caller that cannot be resolved for the owner gets 412; otherwise the state comes
            // from GetCurrentState using the model's ServerId, not the VM id from the route.
            if (conditionalApiUserId <= 0)
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                    Resources.ErrorMessages.UserNotBelongsToCurrentlyLoggedInTenant);

            return Request.CreateResponse(HttpStatusCode.OK, _iServersTransaction.GetCurrentState(model.ServerId));
        }
    }
}
