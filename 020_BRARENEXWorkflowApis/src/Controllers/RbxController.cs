/*
 * Manages per-server RBX settings and drives the RBX workflow: listing servers, analysing backups,
 * starting a server rebuild and reading its log. The settings routes sit under the RbxSettings
 * prefix, while the workflow routes begin with "~/" and are therefore rooted at /rbx. Each action
 * reads or writes through one of the injected transactions and maps between domain models and DTOs
 * with the static AutoMapper instance. The rebuild is the only action that keeps working after the
 * response is sent: it hands a restore manager to a background task and returns at once.
 */
using AutoMapper;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Rbx;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.DAL;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.JobServices.Managers;
using BRARENEX.Workflow.Amazon.Configs;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("RbxSettings")]
    [ValidateRights]
    public class RbxController : BaseController
    {
        private readonly IRbxTransaction _rbxTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly IServerInfoTransaction _serverInfoTransaction;
        private readonly IIOTransaction _ioTransaction;
        private readonly IRbxRestoreTransaction _rbxRestoreTransaction;

        public RbxController(IRbxTransaction rbxTransaction
                           , IServersTransaction serversTransaction
                           , IServerInfoTransaction serverInfoTransaction
                           , IIOTransaction ioTransaction
                           , IRbxRestoreTransaction rbxRestoreTransaction)
        {
            _rbxTransaction = rbxTransaction;
            _serversTransaction = serversTransaction;
            _serverInfoTransaction = serverInfoTransaction;
            _ioTransaction = ioTransaction;
            _rbxRestoreTransaction = rbxRestoreTransaction;
        }

        #region RBX Settings

        [HttpGet]
        [Route("{serverId:int:min(1)}")]
        public HttpResponseMessage GetRbxSettings(int serverId)
        {
            var rbxSettings = _rbxTransaction.GetRbxSettings(serverId);
            var rbxSettingsDto = Mapper.Map<RbxSettings, RbxSettingsDto>(rbxSettings);

            return HttpStatus<RbxSettingsDto>(HttpStatusCode.OK, rbxSettingsDto);
        }

        [HttpPost]
        [Route("{serverId:int:min(1)}")]
        [Audit("Rbx", "UpdateRbxSettings", "input.ServerId")]
        [ValidateModel]
        public HttpResponseMessage UpdateRbxSettings(int serverId, RbxSettingsDto input)
        {
            var rbxSettings = Mapper.Map<RbxSettingsDto, RbxSettings>(input);
            var updateCount = _rbxTransaction.UpdateRbxSettings(rbxSettings);
            // Exactly one affected row counts as success; 0 or more than 1 puts a NotFound code
            // and ERROR_STATUS in the body, while the HTTP status stays 200, so clients must read
            // the StatusDto.
            var statusDto = CreateStatus(updateCount == 1 ? (int)HttpStatusCode.OK : (int)HttpStatusCode.NotFound, updateCount == 1 ? AppConstants.SUCCESS_STATUS : AppConstants.ERROR_STATUS, "");

            return HttpStatus<StatusDto>(HttpStatusCode.OK, statusDto);
        }

        [HttpDelete]
        [Route("{serverId:int:min(1)}")]
        [Audit("Rbx", "DeleteRbxSettings", "serverId")]
        public HttpResponseMessage DeleteRbxSettings(int serverId)
        {
            var deleteCount = _rbxTransaction.DeleteRbxSettings(serverId);
            // The delete follows the same rule as the update: the body reports 200 and
            // SUCCESS_STATUS only when exactly one row was deleted, otherwise 404 and
            // ERROR_STATUS, always under an HTTP 200 response.
            var statusDto = CreateStatus(deleteCount == 1 ? (int)HttpStatusCode.OK : (int)HttpStatusCode.NotFound, deleteCount == 1 ? AppConstants.SUCCESS_STATUS : AppConstants.ERROR_STATUS, "");

            return HttpStatus<StatusDto>(HttpStatusCode.OK, statusDto);
        }

        #endregion

        #region Rbx Workflow

        [HttpGet]
        [Route("~/rbx/servers", Name = "GetRbxServers")]
        public HttpResponseMessage GetRbxServers()
        {
            var servers = _serverInfoTransaction.GetExchangeServerInfo();

            var serversDto = servers.Select(item =>
            {
                // A status id of 1 means Online; every other value, unknown ones included, is
                // shown as Offline.
                var statusText = item.ServerStatusId == 1 ? "Online" : "Offline";
                return new
                {
                    Id = item.ServerId,
                    item.ServerName,
                    Status = statusText,
                    item.ServerRole,
                    Type = item.ServerType,
                    RefreshedOn = item.RefreshedOn != null ? item.RefreshedOn.GetValueOrDefault().ToString(format: "yyyy-MM-dd HH:mm:ss") : null
                };
            });

            // The draft and report counts are fetched on every call and returned beside the server
            // list in one object.
            var result = new
            {
                DraftCount = _ioTransaction.GetBackupDraftCount(),
                ReportCount = _ioTransaction.GetBackupReportCount(),
                Servers = serversDto
            };

            return HttpStatus<object>(HttpStatusCode.OK, result);
        }

        [HttpGet]
        [Route("~/rbx/servers/{serverId:int:min(1)}/analyze", Name = "AnalyzeRbxServer")]
        public HttpResponseMessage AnalyzeRbxServer(int serverId, [FromUri] RbxBackupPathsDto input)
        {
            // If the query model arrives null, a default instance keeps the property reads below
            // from throwing.
            input = input ?? new RbxBackupPathsDto();
            // When the backup scheduler is off, "/RBXDatabaseBackup" is appended to the report
            // folder, so "D:/Reports" becomes "D:/Reports/RBXDatabaseBackup"; a null
            // ReportFolderPath concatenates as empty and gives just "/RBXDatabaseBackup".
            var backupDbPathEx = WorkFlowConfig.USE_RBX_BACKUP_SCHEDULER ? "" : "/RBXDatabaseBackup";

            var report = _rbxRestoreTransaction.GetBackupReport(serverId, GetTenantId(), input.DbPath, input.ConfigPath, input.ReportFolderPath + backupDbPathEx);
            var dto = Mapper.Map<RbxAnalysis, RbxAnalysisDto>(report);

            return HttpStatus<RbxAnalysisDto>(HttpStatusCode.OK, dto);
        }

        [HttpGet]
        [Route("~/rbx/servers/{serverId:int:min(1)}/analyze-backup", Name = "AnalyzeRbxBackup")]
        public HttpResponseMessage AnalyzeRbxBackup(int serverId, [FromUri] RbxBackupPathsDto input)
        {
            input = input ?? new RbxBackupPathsDto();
            var backupDbPathEx = WorkFlowConfig.USE_RBX_BACKUP_SCHEDULER ? "" : "/RBXDatabaseBackup";

            // Unlike the analyze route, this overload gets neither the tenant id nor the config
            // path, only the server, the database path and the adjusted report folder.
            var report = _rbxRestoreTransaction.GetBackupReport(serverId, input.DbPath, input.ReportFolderPath + backupDbPathEx);
            var dto = Mapper.Map<RbxAnalysis, RbxAnalysisDto>(report);

            return HttpStatus<RbxAnalysisDto>(HttpStatusCode.OK, dto);
        }

        [HttpPut]
        [Route("~/rbx/servers/{serverId:int:min(1)}/restore", Name = "RebuildServer")]
        [Audit("Rbx", "RebuildServer", "input.ServerId")]
        public HttpResponseMessage RebuildServer(int serverId, RbxRestoreServerDto input)
        {
            // A missing body is rejected with HTTP 400 before any work is queued.
            if (input == null)
                return HttpStatus<StatusDto>(HttpStatusCode.BadRequest, CreateStatus((int)HttpStatusCode.BadRequest, AppConstants.ERROR_STATUS, ""));

            // The rebuild runs on a thread-pool task that is not awaited, so the request returns
            // while the restore is still in progress.
            var t1 = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var apiUserId = GetUserId();
                var managerFactory = new ManagerFactory();
                var rbxRestoreManager = managerFactory.BuildRbxRestoreManager(serverId, input.RoleId, apiUserId, GetTenantId(), input.BackupPath);

                // KeyValues is replaced with a fresh dictionary holding ServerId and ApiUserId
                // before Resume is called.
                rbxRestoreManager.KeyValues = new System.Collections.Generic.Dictionary<string, dynamic>();
                rbxRestoreManager.KeyValues.Add("ServerId", serverId);
                rbxRestoreManager.KeyValues.Add("ApiUserId", apiUserId);

                rbxRestoreManager.Resume();
            });
            // This continuation runs only when the task faults and logs its AggregateException; in
            // this controller it is the only place a rebuild failure is reported.
            t1.ContinueWith(t => LogManager.LogError<RbxController>("Error in RebuildServer", t.Exception), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);

            // This OK only confirms that the rebuild was queued, not that it succeeded.
            var statusDto = CreateStatus((int)ErrorCodes.OK);
            return HttpStatus<StatusDto>(HttpStatusCode.OK, statusDto);
        }

        [HttpGet]
        [Route("~/rbx/servers/{serverId:int:min(1)}/Logging", Name = "GetRbxLoggingDetails")]
        public HttpResponseMessage GetRbxLoggingDetails(int serverId, [FromUri] RbxLoggingSearchDto input)
        {
            // A null search model becomes a default instance before its SearchString is passed to
            // the log lookup.
            input = input ?? new RbxLoggingSearchDto();
            var report = _rbxRestoreTransaction.GetLoggingDetail(serverId, input.SearchString);
            var certificateDto = Mapper.Map<RbxRestoreLoggingDetail, RbxRestoreLoggingDetailDto>(report);

            return HttpStatus<RbxRestoreLoggingDetailDto>(HttpStatusCode.OK, certificateDto);
        }

        #endregion
    }
}
