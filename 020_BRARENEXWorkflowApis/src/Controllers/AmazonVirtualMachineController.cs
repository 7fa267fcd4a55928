/*
 * Exposes REST endpoints under amazon/virtual-machines that let a caller create, read, update,
 * delete, list, snapshot, power-cycle and transfer Amazon-hosted virtual machines, and fetch their
 * state and password data. Nearly every action on an existing machine follows the same path: it
 * loads the machine through the Amazon transaction, answers 404 if nothing comes back, and answers
 * 401 unless the caller is the machine's customer or that customer's parent. Only then does it
 * hand the work to the transaction and turn its bool or null result into an HTTP status. Power and
 * snapshot-restore actions first mark the machine's state Unknown and only then start the cloud
 * operation. The controller keeps no state of its own beyond the transaction objects it receives
 * at construction.
 */
namespace BRARENEX.Workflow.Apis.Controllers
{
    #region References

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using Attributes.Filters;
    using Common.Constants;
    using Models.CloudVirtualization;
    using Models.SnapShot;
    using Transactions.Interfaces;
    using BRARENEX.Workflow.Apis.Models;
    using BRARENEX.Common.Constants;

    #endregion

    /// <summary>
    /// Amazon virtual machine related functionality
    /// </summary>
    [ValidateRights]
    [RoutePrefix("amazon/virtual-machines")]
    public class AmazonVirtualMachineController : BaseController
    {
        #region Private Variables

        /// <summary>
        /// Transaction services supplied through the constructor; the actions below reach the
        /// Amazon machine, permission, user and provider services through these fields.
        /// </summary>
        private readonly IUserPermissionsTransaction _permissionsTransaction;
        private readonly IAmazonVirtualMachinesTransaction _amazonVirtualMachinesTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly ICloudOsTemplatesTransaction _cloudOsTemplatesTransaction;
        private readonly IUserTransaction _userTransaction;
        private readonly IEmailHelperTransaction _emailHelperTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        private readonly IProviderTransaction _providerTransaction;
        private readonly ICResourceTransaction _cResourceTransaction;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="amazonVirtualMachinesTransaction">IAmazonVirtualMachinesTransaction</param>
        /// <param name="userPermTransaction"></param>
        /// <param name="serversTransaction"></param>
        /// <param name="osCloudTemplatesTransaction"></param>
        /// <param name="userTransaction"></param>
        /// <param name="emailHelperTransaction"></param>
        public AmazonVirtualMachineController(IAmazonVirtualMachinesTransaction amazonVirtualMachinesTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IServersTransaction serversTransaction,
            ICloudOsTemplatesTransaction osCloudTemplatesTransaction,
            IUserTransaction userTransaction,
            IEmailHelperTransaction emailHelperTransaction,
            IServerResourcesReportTransaction serverResourceTransaction,
            IProviderTransaction providerTransaction,
            ICResourceTransaction cResourceTransaction)
        {
            // Each dependency is stored exactly as passed in.
            _amazonVirtualMachinesTransaction = amazonVirtualMachinesTransaction;
            _permissionsTransaction = userPermTransaction;
            _serversTransaction = serversTransaction;
            _cloudOsTemplatesTransaction = osCloudTemplatesTransaction;
            _userTransaction = userTransaction;
            _emailHelperTransaction = emailHelperTransaction;
            _serverResourceTransaction = serverResourceTransaction;
            _providerTransaction = providerTransaction;
            _cResourceTransaction = cResourceTransaction;
        }

        #endregion

        #region Add/Update/Fetch/Search/Delete AWS Virtual machine

        /// <summary>
        /// Add aws virtual machines
        /// </summary>
        /// <param name="input">CloudAddVmDto</param>
        /// <returns>HttpResponseMessage</returns>
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "AddAmazonVirtualMachine", description: "", newValue: "input.DisplayName")]
        [Route("")]
        [HttpPost]
        [ValidateModel]
        public HttpResponseMessage AddAmazonVirtualMachine(CloudAddVmDto input)
        {
            // The caller's user record is needed for its ParentId, which is passed to AddAwsVm
            // below.
            var user = _userTransaction.GetUserByUserId(ApiUserObject.UserId);
            var aws = _providerTransaction.GetProvidersByProviderType((int)ProviderTypeEnum.Aws).First();

            // Creating a machine for one's own user id needs no further check; creating it for any
            // other customer id requires the VmCreate permission.
            if (input.CustomerId != ApiUserObject.UserId)
            {
                if (_permissionsTransaction.ValidatePermission(AccessTypeConstants.VmCreate) == false)
                {
                    // A caller lacking VmCreate gets 404 here, not 403, and nothing is created.
                    return Request.CreateResponse(HttpStatusCode.NotFound);
                }
            }
            // A user with no parent is passed as parent 0. AddAwsVm returning null is answered
            // with 409 Conflict, any other result with 201 Created and no body.
            return (_amazonVirtualMachinesTransaction.AddAwsVm(input, ApiUserObject.UserId, user.ParentId ?? 0) == null)
                ? Request.CreateResponse(HttpStatusCode.Conflict)
                : Request.CreateResponse(HttpStatusCode.Created);
        }

        /// <summary>
        /// Update Aws virtual machine
        /// </summary>
        /// <param name="virtualMachineId">Aws virtual machine id.</param>
        /// <param name="input">CloudAddVmDto</param>
        /// <returns>HttpResponseMessage</returns>
        [ValidateModel]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "UpdateAmazonVirtualMachine", description: "", newValue: "input.DisplayName")]
        [Route("{virtualMachineId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateAmazonVirtualMachine(int virtualMachineId, CloudAddVmDto input)
        {
            // The full detail record is loaded first because its Customer and CustomerId drive the
            // ownership check below.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            var aws = _providerTransaction.GetProvidersByProviderType((int)ProviderTypeEnum.Aws).First();
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            // Access is allowed when the caller is the machine's customer, or is the ParentId of
            // that customer. Example: a machine with CustomerId 12 whose customer has ParentId 7
            // is open to callers 12 and 7; caller 9 fails both tests and gets 401. If Customer is
            // null, only the customer itself passes.
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }

            // UpdateAmazonVm returning true gives 202 Accepted; false gives 304 Not Modified, so a
            // failed update is not reported as an error status.
            return _amazonVirtualMachinesTransaction.UpdateAmazonVm(virtualMachineId, input)
                       ? Request.CreateResponse(HttpStatusCode.Accepted)
                       : Request.CreateResponse(HttpStatusCode.NotModified);
        }

        /// <summary>
        /// get Aws virtual machine's detail
        /// </summary>
        /// <param name="virtualMachineId">Aws virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}", Name = "GetAmazonVirtualMachineDetails")]
        [HttpGet]
        public HttpResponseMessage GetAmazonVmDetails(int virtualMachineId)
        {
            // Unlike update, this action runs no model validation and only reads the machine after
            // the same existence and ownership checks.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // The automatic mapping fills the common fields; the next lines then set the fields
            // that come from related records, overwriting whatever the mapping put there.
            var output = vm.ToModel<CloudVirtualizationDetailDto>();
            // The state is converted from the machine's current-state record into its cloud DTO
            // form.
            output.State = vm.CurrentState.ToCloudDto();
            output.ServerTemplateId = vm.CloudOsTemplate.Id;
            // ProviderId receives the provider's ProviderType value, not the provider record's own
            // key.
            output.ProviderId = vm.Provider.ProviderType;
            output.SubscriptionName = vm.Subscriptions.SubscriptionName;
            return Request.CreateResponse(HttpStatusCode.OK, output);
        }

        /// <summary>
        /// Delete AmazonVm
        /// </summary>
        /// <param name="virtualMachineId">virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "DeleteAmazonVirtualMachine", description: "", oldValue: "virtualMachineId")]
        [Route("{virtualMachineId:int:min(1)}")]
        [HttpDelete]
        public HttpResponseMessage DeleteAmazonVirtualMachine(int virtualMachineId)
        {
            // CheckIfExist is used here instead of the detail lookup; only Customer and CustomerId
            // are read from what it returns, for the usual owner-or-parent check.
            var vm = _amazonVirtualMachinesTransaction.CheckIfExist(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) && ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // A successful delete answers 200 with no body; a false result answers 304 Not
            // Modified.
            return _amazonVirtualMachinesTransaction.DeleteAmazonVm(virtualMachineId)
                       ? Request.CreateResponse(HttpStatusCode.OK)
                       : Request.CreateResponse(HttpStatusCode.NotModified);
        }

        /// <summary>
        /// List all virtual machines by search criteria
        /// </summary>
        /// <param name="searchDto">CloudVirtualMachineSearchDto</param>
        /// <returns>List virtual machine's detail</returns>
        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage ListAmazonVirtualMachines([FromUri]CloudVirtualMachineSearchDto searchDto)
        {
            // ListVms fills this out value with the sort, paging and total-count data echoed back
            // in the response.
            AwsVirtualMachine searchDtoOut;
            // The search criteria arrive from the query string, which is why the parameter carries
            // FromUri.
            var vms = _amazonVirtualMachinesTransaction.ListVms(searchDto, out searchDtoOut);
            var output = new AmazonVirtualMachineOutputDto();
            // Only a null result counts as not found; an empty sequence still yields 200.
            if (vms != null)
            {
                // Materialising once avoids enumerating the sequence twice, first for Any and then
                // for the assignment.
                var virtualMachines = vms as IList<CloudVirtualMachineSimpleDto> ?? vms.ToList();
                // An empty result is sent as a null list, while the paging fields are still filled
                // and the status is 200.
                output.AwsVirtualMachines = virtualMachines.Any() ? virtualMachines : null;
                output.SortBy = searchDtoOut.SortBy;
                output.SortOrder = searchDtoOut.SortOrder;
                output.PageNumber = searchDtoOut.PageNumber;
                output.PageSize = searchDtoOut.PageSize;
                // Count comes from the out value rather than from the returned page, so it can
                // exceed the number of machines in this response.
                output.Count = searchDtoOut.Count;
                return Request.CreateResponse(HttpStatusCode.OK, output);
            }
            return Request.CreateResponse(HttpStatusCode.NotFound);
        }
        #endregion

        #region SnapShot

        /// <summary>
        /// Return list of Aws snap shots by search criteria
        /// </summary>
        /// <param name="virtualMachineId">virtual machine id</param>
        /// <returns>CloudSnapShotDetailDto</returns>
        [Route("{virtualMachineId:int:min(1)}/snapshots")]
        [HttpGet]
        public HttpResponseMessage ListAmazonSnapShots(int virtualMachineId)
        {
            // Snapshot listing is guarded by the same existence and owner-or-parent checks as the
            // machine actions.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // Whatever ListSnapShots returns is sent with 200; this action has no not-found case
            // for the snapshots themselves.
            var output = _amazonVirtualMachinesTransaction.ListSnapShots(virtualMachineId);
            return Request.CreateResponse(HttpStatusCode.OK, output);
        }

        /// <summary>
        /// Take Aws virtual machine snap shot
        /// </summary>
        /// <param name="snapshot">CloudSnapShotDetailDto</param>
        /// <param name="virtualMachineId">virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/snapshots")]
        [HttpPut]
        [ValidateModel]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "TakeAmazonSnapShot", description: "", newValue: "input.VirtualMachineName")]
        public HttpResponseMessage TakeAmazonSnapShot(int virtualMachineId, CloudSnapShotDetailDto snapshot)
        {
            // The full machine record, not just its id, is later handed to TakeAmazonSnapShot.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // Only the requested name from the body is used; a false result is answered with 409
            // Conflict.
            return _amazonVirtualMachinesTransaction.TakeAmazonSnapShot(snapshot.Name, vm)
                ? Request.CreateResponse(HttpStatusCode.OK)
                : Request.CreateResponse(HttpStatusCode.Conflict);
        }

        /// <summary>
        /// Apply snap shot of the Aws virtual machine
        /// </summary>
        /// <param name="snapshot">CloudSnapShotDetailDto</param>
        /// <param name="virtualMachineId">Aws virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/snapshots/{snapShotId}")]
        [HttpPut]
        [ValidateModel]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "ApplyAmazonSnapShot", description: "", newValue: "input.VirtualMachineName")]
        public HttpResponseMessage ApplyAmazonSnapShot(int virtualMachineId, CloudSnapShotDetailDto snapshot)
        {
            // The snapshot to restore is named in the request body; the route's snapshot segment
            // is not bound to a method parameter.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // The machine is marked Unknown before the restore starts. Start, reboot and shutdown
            // accept only Stopped or Running, so while the state stays Unknown those calls answer
            // 409.
            _amazonVirtualMachinesTransaction.UpdateAmazonVmState(vm, VmCloudStateEnum.Unknown);
            // The snapshot is identified by SnapShotName; a failed restore gives 500.
            return _amazonVirtualMachinesTransaction.ApplyAmazonSnapShot(vm, snapshot.SnapShotName)
                ? Request.CreateResponse(HttpStatusCode.OK)
                : Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        /// <summary>
        /// Gets the details of the AWS snap-shot.
        /// </summary>
        /// <param name="snapShotId">The snap shot identifier.</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("snapshots/{snapShotId:int:min(1)}")]
        [HttpGet]
        [ValidateModel]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "GetAmazonSnapShotDetail", description: "", newValue: "input.VirtualMachineName")]
        public HttpResponseMessage GetAmazonSnapShotDetail(int snapShotId)
        {
            // No machine is loaded and no owner-or-parent check runs here; the caller's user id is
            // passed into GetSnapShotDetail instead, and any null result becomes 404.
            var evm = _amazonVirtualMachinesTransaction.GetSnapShotDetail(snapShotId, ApiUserObject.UserId);
            if (evm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            return Request.CreateResponse(HttpStatusCode.OK, evm);
        }

        /// <summary>
        /// Delete snap shot of Aws virtual machine
        /// </summary>
        /// <param name="snapshotId">Aws virtual machine snap shot id</param>
        /// <param name="virtualMachineId">Aws virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "DeleteAmazonSnapShot", description: "", oldValue: "virtualMachineId")]
        [Route("{virtualMachineId:int:min(1)}/snapshots/{snapshotId:int:min(1)}")]
        [HttpDelete]
        public HttpResponseMessage DeleteAmazonSnapShot(int virtualMachineId, int snapshotId)
        {
            // Deleting a snapshot first checks the parent machine's existence and ownership; the
            // snapshot id itself is only checked inside DeleteAmazonSnapShot.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // The loaded machine and the snapshot id go to the transaction; a false result gives
            // 409 Conflict instead of 304 as in machine delete.
            return _amazonVirtualMachinesTransaction.DeleteAmazonSnapShot(vm, snapshotId)
               ? Request.CreateResponse(HttpStatusCode.OK)
               : Request.CreateResponse(HttpStatusCode.Conflict);
        }

        #endregion

        #region Start, Stop and Reboot of the virtual machine

        /// <summary>
        /// Start an Aws virtual machine
        /// </summary>
        /// <param name="virtualMachineId">virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/start")]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "StartAmazonVirtualMachine", description: "", oldValue: "virtualMachineId")]
        [HttpPut]
        public HttpResponseMessage StartAmazonVirtualMachine(int virtualMachineId)
        {
            // Start runs the same existence and ownership checks, then adds a state precondition.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // Convert.ToInt32 yields the enum's numeric value, which is compared with the stored
            // CurrentStateId. Only a Stopped machine may start; for example, a Running or Unknown
            // machine gets 409.
            if (Convert.ToInt32(VmCloudStateEnum.Stopped) != vm.CurrentStateId)
            {
                return Request.CreateResponse(HttpStatusCode.Conflict);
            }
            // The state becomes Unknown before the start request, so a second start sent while the
            // first is in progress fails the Stopped check with 409.
            _amazonVirtualMachinesTransaction.UpdateAmazonVmState(vm, VmCloudStateEnum.Unknown);
            // A false result from StartAmazonVm gives 500; 200 means the start call returned true.
            return _amazonVirtualMachinesTransaction.StartAmazonVm(vm)
                 ? Request.CreateResponse(HttpStatusCode.OK)
                 : Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        /// <summary>
        /// Reboot Aws virtual machine
        /// </summary>
        /// <param name="virtualMachineId">virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/reboot")]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "RebootAmazonVirtualMachine", description: "", oldValue: "virtualMachineId")]
        [HttpPut]
        public HttpResponseMessage RebootAmazonVirtualMachine(int virtualMachineId)
        {
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // Reboot, like shutdown below, is allowed only from Running; any other stored state
            // gives 409.
            if (Convert.ToInt32(VmCloudStateEnum.Running) != vm.CurrentStateId)
            {
                return Request.CreateResponse(HttpStatusCode.Conflict);
            }
            // As with start, the machine is set to Unknown before the reboot call, blocking
            // further power actions until its state is updated to Stopped or Running.
            _amazonVirtualMachinesTransaction.UpdateAmazonVmState(vm, VmCloudStateEnum.Unknown);
            return _amazonVirtualMachinesTransaction.RebootAmazonVm(vm)
                  ? Request.CreateResponse(HttpStatusCode.OK)
                  : Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        /// <summary>
        /// Shutdown an Aws virtual machine
        /// </summary>
        /// <param name="virtualMachineId">virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/shutdown")]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: "ShutdownAmazonVirtualMachine", description: "", oldValue: "virtualMachineId")]
        [HttpPut]
        public HttpResponseMessage ShutdownAmazonVirtualMachine(int virtualMachineId)
        {
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // Shutdown has the same Running-only rule as reboot.
            if (Convert.ToInt32(VmCloudStateEnum.Running) != vm.CurrentStateId)
            {
                return Request.CreateResponse(HttpStatusCode.Conflict);
            }
            // Setting Unknown first means a repeated shutdown request during the operation is
            // refused with 409.
            _amazonVirtualMachinesTransaction.UpdateAmazonVmState(vm, VmCloudStateEnum.Unknown);
            return _amazonVirtualMachinesTransaction.ShutdownAmazonVm(vm)
                ? Request.CreateResponse(HttpStatusCode.OK)
                : Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        #endregion

        #region Transfer Aws virtual machine to another customer

        /// <summary>
        /// Transfer Aws virtual machine to another customer
        /// </summary>
        /// <param name="virtualMachineId">Aws virtual machine id</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/transfer")]
        [ValidateModel]
        [HttpPut]
        [Audit(moduleName: "AmazonVirtualMachines", actionName: " ", description: "TransferAmazonVirtualMachine", newValue: "virtualMachineId")]
        public HttpResponseMessage TransferAmazonVirtualMachine(int virtualMachineId, TransferCloudVmDto input)
        {
            // Transfer is allowed only to the machine's current customer or that customer's
            // parent, checked below.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // The target customer comes from the body; the caller's id is passed as well. A false
            // result gives 500.
            return _amazonVirtualMachinesTransaction.TransferAmazonVm(input, virtualMachineId, ApiUserObject.UserId)
                ? Request.CreateResponse(HttpStatusCode.OK)
                : Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        #endregion

        #region Get Virtual machine current state

        /// <summary>
        /// Get Aws virtual machine's current State.
        /// </summary>
        /// <param name="virtualMachineId">virtual machine id.</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/state", Name = "GetAmazonVirtualMachineCurrentState")]
        [HttpGet]
        public HttpResponseMessage GetAmazonVirtualMachineCurrentState(int virtualMachineId)
        {
            // The stored record is used only for the existence and ownership checks; the state
            // itself is fetched separately below.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // GetVmCurrentState returns its own state result, separate from the CurrentState on
            // the loaded record; a null result gives 404.
            var currentState = _amazonVirtualMachinesTransaction.GetVmCurrentState(virtualMachineId);
            if (currentState != null)
            {
                return Request.CreateResponse(HttpStatusCode.OK, currentState);
            }
            return Request.CreateResponse(HttpStatusCode.NotFound);
        }

        #endregion

        #region FetchPassword
        /// <summary>
        /// Fetch user password
        /// </summary>
        /// <param name="virtualMachineId">Aws vm id</param>
        /// <param name="input">FetchCloudMachinePasswordDto</param>
        /// <returns>HttpResponseMessage</returns>
        [Route("{virtualMachineId:int:min(1)}/fetchpassword", Name = "FetchAmazonMachinePassword")]
        [HttpPut]
        public HttpResponseMessage FetchAmazonMachinePassword(int virtualMachineId, FetchCloudMachinePasswordDto input)
        {
            // The body DTO is passed unvalidated; this action has no ValidateModel attribute.
            var vm = _amazonVirtualMachinesTransaction.GetAmazonVmDetail(virtualMachineId);
            if (vm == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            if ((vm.Customer == null || vm.Customer.ParentId != ApiUserObject.UserId) &&
                ApiUserObject.UserId != vm.CustomerId)
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            // A null response from the password lookup is answered with 404, as for a missing
            // machine.
            var response = _amazonVirtualMachinesTransaction.GetAmazonVmUserPassword(input, virtualMachineId);
            if (response == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            // A PasswordData equal to String.Empty gives 202 with no body; any other value,
            // including null, gives 200 with the full response object.
            return response.PasswordData == String.Empty ? Request.CreateResponse(HttpStatusCode.Accepted) : Request.CreateResponse(HttpStatusCode.OK, response);
        }

        #endregion
    }
}
