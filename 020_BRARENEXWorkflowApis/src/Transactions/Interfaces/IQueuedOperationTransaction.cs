using System;
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IQueuedOperationTransaction
    {
        HttpResponseMessage UpdateQueuedOperation(string hashId, BRARENEX.Workflow.Apis.Models.QueuedOperation.OperationsDto input, object callContext);
        HttpResponseMessage StartQueuedOperation(int queuedOperationId, object callContext);
        HttpResponseMessage CancelQueuedOperation(int queuedOperationId, object callContext);
        HttpResponseMessage GetQueuedOperationDetails(int queuedOperationId, object callContext);
        HttpResponseMessage GetAllQueuedOperations(BRARENEX.Workflow.Apis.Models.QueuedOperation.QueuedOperationSearchDto searchDto, object callContext);
        HttpResponseMessage DeleteQueuedOperation(int queuedOperationId, object callContext);
        BRARENEX.Workflow.Apis.Models.Results.ServerByIdResult CreateNewQueuedOperation(int apiUserId, Guid arg1, string arg2, object id, object defaultTimeoutInMinute, object create);
        void CreateJobHistoryItem(object id, object arg1, Guid arg2, object arg3, string arg4, string arg5, object defaultTimeoutInMinute, object notApplicable, bool arg8, int apiUserId, object arg10, bool arg11, object notApplicable2);
        void QueueOperation(BRARENEX.Workflow.Apis.Models.QueuedOperationDto operation, object encryptionPassPhrase, bool encryptMessage);
        bool IsOperationInQueue(object arg0, object publicFolderId, object organizationEntityTypeId, string arg3);
        void ValidateOperationId(int qId);
        void InsertOperation(object apiClientId, int arg1, object applicationName, string arg3, object apiUserId, bool arg5, int arg6, string childFriendlyName);
        object AddQueuedOperation(object conditionalApiUserId, object serverDelete, object id, int arg3, object id2);
    }
}
