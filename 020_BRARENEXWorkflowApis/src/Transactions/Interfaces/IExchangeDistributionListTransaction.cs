namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeDistributionListTransaction
    {
        object CreateExchangeDistributionList(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto input, BRARENEX.Workflow.Apis.Dtos.ApiCaller currentUser);
        object GetAllExchangededDistributionLists(int organizationId, int id, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListSearchDto searchDto);
        object GetExchangeListAdministrators(int distributionlistsId, int id);
        object AddExchangeListAdministrators(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionLisAdministratorsDto adminsDto);
        object RemoveExchangeListAdministrators(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionLisAdministratorsDto adminsDto);
        object GetExchangeDLDetails(int distributionlistId);
        void DeleteExchangeDistributionList(int distributionlistId);
        object GetExchangeDistributionListMembers(int distributionlistsId);
        object UpdateExchangeDistributionListMembers(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListMembersDto membersDto);
        object RemoveExchangeListMembers(int distributionlistsId, int recipientId);
        object GetExchangeDistributionListAcceptedSenders(int distributionlistsId);
        object AddExchangeDistributionListAcceptedSenders(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListAcceptedSenders(int distributionlistsId, int recipientId);
        object GetExchangeDistributionListRejectedSenders(int distributionlistsId);
        object AddExchangeDistributionListRejectedSenders(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListRejectedSenders(int distributionlistsId, int recipientId);
        object GetExchangeDistributionListSendOnBehalfUsers(int distributionlistsId);
        object AddExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, int recipientId);
        object GetListEmailAddresses(int apiUserId, int distributionlistsId);
        void AddListEmailAddress(int apiUserId, int distributionlistsId, string emailAddress);
        void DeleteListEmailAddress(int apiUserId, int distributionlistsId, System.Collections.Generic.List<string> emailAddresses);
        void SetListPrimaryEmailAddress(int apiUserId, int distributionlistsId, string emailAddress);
        object GetListProperties(int apiUserId, int distributionlistsId);
        object UpdateListSettings(int apiUserId, int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListAdvancePropertiesDto listDet);
        object GetExchangeListsByAdministrator(int administratorAdId, int ownerId, int organizationId, int id);
        object IsUserDistributionListMember(int id, int distributionlistsId, int ownerId);
    }
}
