// Stand-in for the control panel's backend (see InMemoryBackend.cs): the queue of operations sent
// to the servers, with the history of their steps. An operation whose server no longer takes work
// gets another one from the site's load balancer when it is started.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using BRARENEX.Common;
using BRARENEX.Common.Provisioning.Dtos.Commands;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.QueuedOperation;
using BRARENEX.Workflow.Apis.Transactions.Helper;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Utils.DataTypes;

namespace BRARENEX.Backend
{
    /// <summary>
    /// An operation queued for a server, and the steps recorded for it.
    /// </summary>
    public class QueuedOperationRecord : IRecord
    {
        public int Id { get; set; }
        public string HashId { get; set; } = Guid.NewGuid().ToString("N");
        public Guid CorrelationId { get; set; }
        public string OperationName { get; set; }
        public int ApiUserId { get; set; }
        public int OrganizationId { get; set; }
        public int ServerId { get; set; }
        public int ServerRoleId { get; set; }
        public string ProviderName { get; set; }
        public string Type { get; set; }
        public string Status { get; set; } = "Queued";
        public string Message { get; set; }
        public int TimeoutInMinutes { get; set; }
        public DateTime CreatedOn { get; set; } = DateTime.UtcNow;
        public List<string> History { get; set; } = new List<string>();
    }

    public partial class InMemoryBackend : IQueuedOperationTransaction
    {
        public Table<QueuedOperationRecord> QueuedOperations { get; } = new Table<QueuedOperationRecord>();

        private static HttpResponseMessage NoOperation(int id) => Answer(HttpStatusCode.NotFound, new { Message = $"No queued operation {id}." });

        private QueuedOperationRecord Queue(int apiUserId, string name, int serverId, string type, Guid correlationId, int timeoutInMinutes = 0)
        {
            var server = Servers.Find(serverId);
            return QueuedOperations.Add(new QueuedOperationRecord
            {
                ApiUserId = apiUserId,
                OperationName = name,
                ServerId = serverId,
                ServerRoleId = (int)(server?.RoleId ?? 0),
                ProviderName = ProviderOf(serverId),
                Type = type,
                CorrelationId = correlationId,
                TimeoutInMinutes = timeoutInMinutes
            });
        }

        /// <summary>The agent reports the outcome of the operation its link names.</summary>
        public HttpResponseMessage UpdateQueuedOperation(string hashId, OperationsDto input, string callContext)
        {
            var operation = QueuedOperations.All().FirstOrDefault(o => o.HashId == hashId);
            if (operation == null)
                return Answer(HttpStatusCode.NotFound, new { Message = "No queued operation for this link." });
            operation.Status = input.Status;
            operation.Message = input.Message;
            operation.History.Add($"{DateTime.UtcNow:o} {input.Status} {input.Message} ({callContext})");
            return Answer(HttpStatusCode.OK, operation);
        }

        /// <summary>
        /// Starts a queued operation; when its server is gone or takes no work, the load balancer
        /// chooses another server of the same role and provider (none: 409).
        /// </summary>
        public HttpResponseMessage StartQueuedOperation(int queuedOperationId, string callContext)
        {
            var operation = QueuedOperations.Find(queuedOperationId);
            if (operation == null)
                return NoOperation(queuedOperationId);
            if (operation.Status != "Queued")
                return Answer(HttpStatusCode.Conflict, new { Message = $"The operation is {operation.Status}." });
            var server = Servers.Find(operation.ServerId);
            if (server == null || server.StatusId != StatusTypes.Enabled || !server.IsActive || server.IsDeleted)
            {
                var serverId = new LoadBalancerHelper(this, this).GetSeverRoleId(operation.ApiUserId, operation.ServerRoleId, null, operation.ProviderName);
                if (serverId == 0)
                    return Answer(HttpStatusCode.Conflict, new { Message = "No server can take the operation." });
                operation.ServerId = serverId;
            }
            operation.Status = "Running";
            operation.History.Add($"{DateTime.UtcNow:o} started on server {operation.ServerId} ({callContext})");
            return Answer(HttpStatusCode.OK, operation);
        }

        public HttpResponseMessage CancelQueuedOperation(int queuedOperationId, string callContext)
        {
            var operation = QueuedOperations.Find(queuedOperationId);
            if (operation == null)
                return NoOperation(queuedOperationId);
            if (operation.Status == "Completed" || operation.Status == "Failed")
                return Answer(HttpStatusCode.Conflict, new { Message = $"The operation is {operation.Status}." });
            operation.Status = "Cancelled";
            operation.History.Add($"{DateTime.UtcNow:o} cancelled ({callContext})");
            return Answer(HttpStatusCode.OK, operation);
        }

        public HttpResponseMessage GetQueuedOperationDetails(int queuedOperationId, string callContext)
        {
            var operation = QueuedOperations.Find(queuedOperationId);
            return operation == null ? NoOperation(queuedOperationId) : Answer(HttpStatusCode.OK, operation);
        }

        public HttpResponseMessage GetAllQueuedOperations(QueuedOperationSearchDto searchDto, string callContext)
        {
            var operations = QueuedOperations.All().Where(o => string.IsNullOrEmpty(searchDto?.Status) || o.Status == searchDto.Status).ToList();
            var pageSize = searchDto?.PageSize > 0 ? searchDto.PageSize : operations.Count;
            var page = Math.Max(searchDto?.PageNumber ?? 1, 1);
            return Answer(HttpStatusCode.OK, new { TotalCount = operations.Count, Items = operations.Skip((page - 1) * pageSize).Take(pageSize).ToList() });
        }

        public HttpResponseMessage DeleteQueuedOperation(int queuedOperationId, string callContext) =>
            QueuedOperations.Remove(queuedOperationId) ? Answer(HttpStatusCode.OK, new { Id = queuedOperationId }) : NoOperation(queuedOperationId);

        public QueuedOperationDto CreateNewQueuedOperation(int apiUserId, Guid correlationId, string operationName, int serverId, int timeoutInMinutes, QueuedOperationType type)
        {
            var operation = Queue(apiUserId, operationName, serverId, type.ToString(), correlationId, timeoutInMinutes);
            return new QueuedOperationDto { Id = operation.Id, OperationName = operationName, CreatedByUserId = apiUserId, CorrelationId = correlationId };
        }

        public void CreateJobHistoryItem(int queuedOperationId, int? parentItemId, Guid itemId, string userName, string title, string description, int timeoutInMinutes,
            QueuedOperationEndpointPreProcessType preProcessType, bool isLastStep, int apiUserId, string requestParams, bool notifyUser, object payload)
        {
            var operation = QueuedOperations.Find(queuedOperationId) ?? throw new KeyNotFoundException($"No queued operation {queuedOperationId}.");
            operation.History.Add($"{DateTime.UtcNow:o} {userName}: {title} - {description} [{requestParams}]");
        }

        public void QueueOperation(QueuedOperationDto operation, string encryptionPassPhrase, bool encryptMessage)
        {
            var record = Queue(operation.CreatedByUserId, operation.OperationName, 0, "Organization", operation.CorrelationId);
            record.OrganizationId = operation.OrganizationId;
            operation.Id = record.Id;
        }

        /// <summary>Whether an operation of this type ("D": delete) still waits in the organization's queue.</summary>
        public bool IsOperationInQueue(int organizationId, int entityId, int organizationEntityTypeId, string operationType) =>
            QueuedOperations.All().Any(o => o.OrganizationId == organizationId && o.Status == "Queued" && o.Type == operationType);

        public void ValidateOperationId(int qId)
        {
            if (qId > 0 && QueuedOperations.Find(qId) == null)
                throw new KeyNotFoundException($"No queued operation {qId}.");
        }

        public void InsertOperation(int apiClientId, int entityTypeId, string applicationName, string operationName, int apiUserId, bool notifyUser, int operationTypeId, string childFriendlyName) =>
            Queue(apiUserId, $"{operationName} {childFriendlyName}", 0, applicationName, Guid.NewGuid());

        public QueuedOperationDto AddQueuedOperation(int conditionalApiUserId, HcEnums.HcRsServerOperation serverOperation, int id, int priority, int serverId)
        {
            var operation = Queue(conditionalApiUserId, $"{serverOperation} {id}", serverId, serverOperation.ToString(), Guid.NewGuid());
            return new QueuedOperationDto { Id = operation.Id, OperationName = operation.OperationName, CreatedByUserId = conditionalApiUserId, CorrelationId = operation.CorrelationId };
        }
    }
}
