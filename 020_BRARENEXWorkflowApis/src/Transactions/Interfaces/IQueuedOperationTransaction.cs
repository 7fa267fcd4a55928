/*
 * Declares queued operations: the HTTP-facing members return HttpResponseMessage and take a
 * callContext, while the workflow-facing members create, record, queue and check operations.
 */
using System;
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IQueuedOperationTransaction
    {
        /// <summary>
        /// Finds the operation by a string hashId, whereas the other HTTP members use an int id.
        /// </summary>
        HttpResponseMessage UpdateQueuedOperation(string hashId, BRARENEX.Workflow.Apis.Models.QueuedOperation.OperationsDto input, string callContext);
        HttpResponseMessage StartQueuedOperation(int queuedOperationId, string callContext);
        HttpResponseMessage CancelQueuedOperation(int queuedOperationId, string callContext);
        HttpResponseMessage GetQueuedOperationDetails(int queuedOperationId, string callContext);
        HttpResponseMessage GetAllQueuedOperations(BRARENEX.Workflow.Apis.Models.QueuedOperation.QueuedOperationSearchDto searchDto, string callContext);
        HttpResponseMessage DeleteQueuedOperation(int queuedOperationId, string callContext);
        /// <summary>
        /// Builds a QueuedOperationDto from the user, a correlation Guid, the name, the server, a
        /// timeout in minutes and the operation type. QueueOperation takes that same type.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.QueuedOperationDto CreateNewQueuedOperation(int apiUserId, Guid correlationId, string operationName, int serverId, int timeoutInMinutes, BRARENEX.Common.Provisioning.Dtos.Commands.QueuedOperationType type);
        /// <summary>
        /// A job history item hangs under a queued operation and can have a parent item (null for
        /// none). isLastStep marks the final step, and notifyUser together with an untyped payload
        /// is handed along with it.
        /// </summary>
        void CreateJobHistoryItem(int queuedOperationId, int? parentItemId, Guid itemId, string userName, string title, string description, int timeoutInMinutes, BRARENEX.Provisioning.Endpoints.QueuedOperationEndpointPreProcessType preProcessType, bool isLastStep, int apiUserId, string requestParams, bool notifyUser, object payload);
        /// <summary>
        /// The passphrase and encryptMessage control whether the queued message is encrypted.
        /// </summary>
        void QueueOperation(BRARENEX.Workflow.Apis.Models.QueuedOperationDto operation, string encryptionPassPhrase, bool encryptMessage);
        bool IsOperationInQueue(int arg0, int publicFolderId, int organizationEntityTypeId, string arg3);
        void ValidateOperationId(int qId);
        void InsertOperation(int apiClientId, int arg1, string applicationName, string arg3, int apiUserId, bool arg5, int arg6, string childFriendlyName);
        BRARENEX.Workflow.Apis.Models.QueuedOperationDto AddQueuedOperation(int conditionalApiUserId, BRARENEX.Common.HcEnums.HcRsServerOperation serverDelete, int id, int arg3, int id2);
    }
}
