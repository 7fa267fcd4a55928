namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeDistributionListTransaction
    {
        object CreateExchangeDistributionList(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto input, BRARENEX.Workflow.Apis.Attributes.Filters.CurrentUser currentUser);
        object GetAllExchangededDistributionLists(object organizationId, object id, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListSearchDto searchDto);
        object GetExchangeListAdministrators(int distributionlistsId, object id);
        object AddExchangeListAdministrators(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionLisAdministratorsDto adminsDto);
        object RemoveExchangeListAdministrators(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionLisAdministratorsDto adminsDto);
        object GetExchangeDLDetails(int distributionlistId);
        void DeleteExchangeDistributionList(int distributionlistId);
        object GetExchangeDistributionListMembers(int distributionlistsId);
        object UpdateExchangeDistributionListMembers(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListMembersDto membersDto);
        object RemoveExchangeListMembers(int distributionlistsId, object recipientId);
        object GetExchangeDistributionListAcceptedSenders(int distributionlistsId);
        object AddExchangeDistributionListAcceptedSenders(int distributionlistsId, object recipientId);
        void RemoveExchangeDistributionListAcceptedSenders(int distributionlistsId, object recipientId);
        object GetExchangeDistributionListRejectedSenders(int distributionlistsId);
        object AddExchangeDistributionListRejectedSenders(int distributionlistsId, object recipientId);
        void RemoveExchangeDistributionListRejectedSenders(int distributionlistsId, object recipientId);
        object GetExchangeDistributionListSendOnBehalfUsers(int distributionlistsId);
        object AddExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, object recipientId);
        void RemoveExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, object recipientId);
        object GetListEmailAddresses(object apiUserId, int distributionlistsId);
        void AddListEmailAddress(object apiUserId, int distributionlistsId, object emailAddress);
        void DeleteListEmailAddress(object apiUserId, int distributionlistsId, object emailAddresses);
        void SetListPrimaryEmailAddress(object apiUserId, int distributionlistsId, object emailAddress);
        object GetListProperties(object apiUserId, int distributionlistsId);
        object UpdateListSettings(object apiUserId, int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListAdvancePropertiesDto listDet);
        object GetExchangeListsByAdministrator(object administratorAdId, object ownerId, object organizationId, object id);
        object IsUserDistributionListMember(object id, int distributionlistsId, object ownerId);
    }
}
