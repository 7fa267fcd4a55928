/*
 * Exposes PUT endpoints under the "services" prefix that start maintenance jobs: VM operations,
 * user cleanup, disk and bandwidth usage, queued emails, billing, host messages, Exchange, Office
 * 365 and Skype sync, log rotation, database backup and restore, server backup and web stats. Most
 * actions make one call on an injected transaction object and return its result through
 * CreateResponse with 200 OK, often wrapped in an anonymous object whose property name labels the
 * result in the JSON body. The database restore endpoint reads the results of earlier "Backup"
 * tasks, so it only has something to pass once backups have run. The controller holds no state of
 * its own beyond the readonly transaction references set in the constructor.
 */
using System.Linq;
using System.Net;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Newtonsoft.Json;
using AutoMapper;
using BRARENEX.Common.Helpers;
using System.Net.Http;
using BRARENEX.Workflow.Apis.Models.MailDomain;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Models.LogRotation;
using BRARENEX.Workflow.Apis.Models.Databases;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Common.Provisioning;
using BRARENEX.Common.Constants;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The rights filter is declared on the class, so it applies to every action below, including
    /// ones added later.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("services")]
    public class ServicesController : BaseController
    {
        private readonly IServersTransaction _serversTransaction;
        private readonly IUserServicesTransaction _userservicesTransaction;
        private readonly IVirtualizationServicesTransaction _virtualizationservicesTransaction;
        private readonly IEmailServicesTransaction _emailservicesTransaction;
        private readonly IBillingServicesTransaction _billingservicesTransaction;
        private readonly IDiskBandwidthServicesTransaction _diskBandwidthservicesTransaction;
        private readonly IErrorLogTransaction _errorLogTransaction;
        private readonly IServerInfoTransaction _serverInfoTransaction;
        private readonly IHostMessagesServicesTransaction _hostMessagesServicesTransaction;
        private readonly IExchangeServicesTransaction _exchangeServicesTransaction;
        private readonly ISkypeServicesTransaction _skypeServicesTransaction;
        private readonly IOffice365ServicesTransaction _office365ServicesTransaction;
        private readonly IMailDomainTransaction _mailDomainTransaction;
        private readonly ILogRotationTransaction _logRotationTransaction;
        private readonly IDatabasesTransaction _databasesTransaction;
        private readonly IVirtualizationServerTransaction _virtualizationServerTransaction;
        private readonly IWebsitesTransaction _websiteTransaction;
        private readonly IRbxBackupTransaction _rbxBackupTransaction;
        private readonly IAzureVirtualMachinesTransaction _azureVmTransaction;

        /// <summary>
        /// The parameter order differs from the field order (Office 365 and Skype come after the
        /// backup transaction), and several parameter names differ from their fields, so check each
        /// assignment against its parameter, not its position, when adding a dependency.
        /// </summary>
        public ServicesController(
            IServersTransaction serversTransaction,
            IUserServicesTransaction userservicesTransaction,
            IVirtualizationServicesTransaction virtualizationservicesTransaction,
            IEmailServicesTransaction emailservicesTransaction,
            IBillingServicesTransaction billingservicesTransaction,
            IDiskBandwidthServicesTransaction diskBandwidthservicesTransaction,
            IErrorLogTransaction errorLogTransaction,
            IServerInfoTransaction serverInfoTransaction,
            IHostMessagesServicesTransaction hostMessagesServicesTransaction,
            IExchangeServicesTransaction mailboxServiceTransaction,
            IMailDomainTransaction mailDomainsTransaction,
            ILogRotationTransaction logRotationTransaction,
            IDatabasesTransaction databasesTransaction,
            IVirtualizationServerTransaction virtualizationServerTransaction,
            IWebsitesTransaction websiteTransaction,
            IRbxBackupTransaction rbxBackupTransaction,
            IOffice365ServicesTransaction o365ServiceTransaction,
            ISkypeServicesTransaction skypeServiceTransaction,
            IAzureVirtualMachinesTransaction azureVmTransaction
        ) : base()
        {
            _serversTransaction = serversTransaction;
            _userservicesTransaction = userservicesTransaction;
            _virtualizationservicesTransaction = virtualizationservicesTransaction;
            _emailservicesTransaction = emailservicesTransaction;
            _billingservicesTransaction = billingservicesTransaction;
            _diskBandwidthservicesTransaction = diskBandwidthservicesTransaction;
            _errorLogTransaction = errorLogTransaction;
            _serverInfoTransaction = serverInfoTransaction;
            _hostMessagesServicesTransaction = hostMessagesServicesTransaction;
            // The Exchange transaction arrives under the parameter name mailboxServiceTransaction.
            _exchangeServicesTransaction = mailboxServiceTransaction;
            _mailDomainTransaction = mailDomainsTransaction;
            _logRotationTransaction = logRotationTransaction;
            _databasesTransaction = databasesTransaction;
            _virtualizationServerTransaction = virtualizationServerTransaction;
            _websiteTransaction = websiteTransaction;
            _rbxBackupTransaction = rbxBackupTransaction;
            _office365ServicesTransaction = o365ServiceTransaction;
            _skypeServicesTransaction = skypeServiceTransaction;
            _azureVmTransaction = azureVmTransaction;
        }

        /// <summary>
        /// The int:min(0) constraint means a negative or non-numeric id does not match this route
        /// at all, so the action is never reached for it.
        /// </summary>
        [Route("creatvm/{provisioningserverid:int:min(0)}")]
        [HttpPut, ValidateModel]
        public HttpResponseMessage VirtualizationOperations([FromUri] int provisioningserverid)
        {
            // The transaction's result is returned unwrapped as the response body.
            return CreateResponse(HttpStatusCode.OK, _virtualizationservicesTransaction.StartQueuedVmOperations(provisioningserverid));
        }        

        [HttpPut]
        [Route("disableusers")]
        public HttpResponseMessage DisableUsers()
        {
            // Wrapping the result gives a JSON body of the form {"Disabled": ...}, so callers read
            // the value from that property.
            return CreateResponse(HttpStatusCode.OK, new { Disabled = _userservicesTransaction.DisableUsers() });
        }

        [HttpPut]
        [Route("advancedelete")]
        public HttpResponseMessage AdvancedDelete()
        {
            // The result is exposed as the Deleted property of the response body.
            return CreateResponse(HttpStatusCode.OK, new { Deleted = _userservicesTransaction.AdvancedDelete() });
        }

        [Route("bandwidth-usage")]
        [HttpPut]
        public HttpResponseMessage CalculateBandwidthUsage()
        {
            // The same usage calculation serves both disk and bandwidth; the string literal
            // selects the resource, and it must match the one used by the disk endpoint's
            // counterpart.
            return CreateResponse(HttpStatusCode.OK, _diskBandwidthservicesTransaction.CalculateUsage("Bandwidth"));
        }

        [Route("bandwidth-over-usage")]
        [HttpPut]
        public HttpResponseMessage CalculateBandwidthOverUsage()
        {
            // The over-usage result is reported as Mailed, the same shape as the disk over-usage
            // endpoint.
            return CreateResponse(HttpStatusCode.OK, new { Mailed = _diskBandwidthservicesTransaction.CalculateOverUsage("Bandwidth") });
        }

        [Route("disk-usage")]
        [HttpPut]
        public HttpResponseMessage CalculateDiskUsage()
        {
            // Uses the same method as the bandwidth endpoint with "Disk" as the selector.
            return CreateResponse(HttpStatusCode.OK, _diskBandwidthservicesTransaction.CalculateUsage("Disk"));
        }

        [HttpPut]
        [Route("disk-over-usage")]
        public HttpResponseMessage CalculateDiskOverUsage()
        {
            return CreateResponse(HttpStatusCode.OK, new { Mailed = _diskBandwidthservicesTransaction.CalculateOverUsage("Disk") });
        }

        [Route("send-emails")]
        [HttpPut]
        public HttpResponseMessage SendEmails()
        {
            // The value from sending the queued emails is returned as Sent.
            return CreateResponse(HttpStatusCode.OK, new { Sent = _emailservicesTransaction.SendQueuedEmails() });
        }

        private ServerDto ApplyMessageStatus(ServerDto a)
        {
            return null;
        }


        [HttpPut]
        [Route("billing")]
        public HttpResponseMessage BillingOperations()
        {
            // The billing run's result is exposed as Defaulters.
            return CreateResponse(HttpStatusCode.OK, new { Defaulters = _billingservicesTransaction.RunBillingOperations() });
        }


        [Route("serverinfo")]
        [HttpPut]
        public HttpResponseMessage SyncServerInfo()
        {
            // Returns whatever the server info refresh produces, without a wrapper property.
            return CreateResponse(HttpStatusCode.OK, _serverInfoTransaction.RefreshServerInfo());
        }

        [HttpPut]
        [Route("hostmessages")]
        public HttpResponseMessage HostMessages()
        {
            // The delivery result is exposed as Delivered.
            return CreateResponse(HttpStatusCode.OK, new { Delivered = _hostMessagesServicesTransaction.SendHostMessages() });
        }

        [Route("exchange-queued-op")]
        [HttpPut]
        public HttpResponseMessage ExchangeSync()
        {
            return CreateResponse(HttpStatusCode.OK, _exchangeServicesTransaction.RunQueuedExchangeOperations());
        }
        [HttpPut]
        [Route("exchange-sync-resources")]
        public HttpResponseMessage ExchangeSyncOrganizationResources(bool logging = false, int orgId = 0)
        {
            // The arguments are passed as (orgId, logging), the reverse of the action's parameter
            // order.
            return CreateResponse(HttpStatusCode.OK, _exchangeServicesTransaction.SyncExchangeResources(orgId, logging));
        }
        [HttpPut]
        [Route("office365-sync-resources")]
        public HttpResponseMessage Office365SyncOrganizationResources(bool logging = false, int orgId = 0)
        {
            // Same query-string defaults and argument order as the Exchange resource sync.
            return CreateResponse(HttpStatusCode.OK, _office365ServicesTransaction.SyncOffice365Resources(orgId, logging));
        }
        [Route("skype-sync-resources")]
        [HttpPut]
        public HttpResponseMessage SkypeSyncOrganizationResources(bool logging = false, int orgId = 0)
        {
            // Same query-string defaults and argument order as the Exchange resource sync.
            return CreateResponse(HttpStatusCode.OK, _skypeServicesTransaction.SyncSkypeResources(orgId, logging));
        }

        [HttpPut]
        [Route("mailboxes")]
        public HttpResponseMessage SyncMailboxes()
        {
            return CreateResponse(HttpStatusCode.OK, _exchangeServicesTransaction.SyncMailboxes());
        }

        [HttpPut]
        [Route("log-rotation")]
        public HttpResponseMessage LogRotation()
        {
            return CreateResponse(HttpStatusCode.OK, _logRotationTransaction.RotateLogs());
        }

        [HttpPut]
        [Route("database-backup")]
        public HttpResponseMessage DatabaseBackup()
        {
            // Lists databases with 0 as the first argument and an empty search object, then uses
            // only the Data collection.
            var databases = _databasesTransaction.ListDatabases(0, new DatabaseSearchDto()).Data;
            // ToList forces every backup to run during this request, one database after another in
            // list order; the response is a list with one task result per database.
            return CreateResponse(HttpStatusCode.OK, databases.Select(d => _databasesTransaction.RunDatabaseTask(0, d.Id, "Backup", null)).ToList());
        }
        [Route("database-restore")]
        [HttpPut]
        public HttpResponseMessage DatabaseRestore()
        {
            var databases = _databasesTransaction.ListDatabases(0, new DatabaseSearchDto()).Data;
            // For each database, the Result of the last "Backup" task returned by GetDatabaseTasks
            // is passed as the restore argument. For example, with backup tasks A then B, B's
            // Result is used. With no backup tasks, LastOrDefault gives null and ?. makes the
            // argument null.
            return CreateResponse(HttpStatusCode.OK, databases.Select(d => _databasesTransaction.RunDatabaseTask(0, d.Id, "Restore",
                _databasesTransaction.GetDatabaseTasks(0, d.Id, new DatabaseTaskSearchDto { Action = "Backup" }).Data.LastOrDefault()?.Result)).ToList());
        }

        [HttpPut]
        [Route("rbx-backup/{serverId:int:min(1)}")]
        public HttpResponseMessage ServerBackup([FromUri] int serverId)
        {
            // BackupServer returns a bool. True gives a success message, and false gives a 404
            // that names the server id. Because of the min(1) constraint, id 0 never reaches this
            // line.
            return _rbxBackupTransaction.BackupServer(serverId)
                ? ApiResponse("The server has been backed up.")
                : CreateErrorResponse(HttpStatusCode.NotFound, $"Server {serverId} has no backup settings.");
        }
        [HttpPut]
        [Route("web-stats")]
        public HttpResponseMessage UpdateWebStats()
        {
            // Returns the website transaction's web stats result unwrapped.
            return CreateResponse(HttpStatusCode.OK, _websiteTransaction.UpdateWebStats());
        }
    }
}
