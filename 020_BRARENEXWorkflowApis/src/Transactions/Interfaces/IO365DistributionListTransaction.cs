/*
 * Declares the list operations grouped by concern: the list itself, members, accepted and rejected
 * senders, send-on-behalf and send-as users, email addresses, and advanced properties.
 * Accepted-sender, rejected-sender, send-on-behalf and send-as changes each take the list id and
 * one recipientId. Their adds return an ExchangeRecipientListDto and their removes return nothing.
 * Members are set through a DTO but removed by recipientId. The email address and property calls
 * take apiUserId first.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The distribution lists of Office 365 organizations: the members the hosted Exchange lists
    /// have too, their administrators set as a whole, and the users that may send as a list.
    /// </summary>
    public partial interface IO365DistributionListTransaction
    {
        /// <summary>
        /// This is the only member that takes an ApiCaller. It returns the list as an
        /// ExchangeDistributionListDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto CreateExchangeDistributionList(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto input, BRARENEX.Workflow.Apis.Dtos.ApiCaller currentUser);
        /// <summary>
        /// Takes an id besides the organization id, plus a search DTO.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto> GetAllExchangededDistributionLists(int organizationId, int id, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListDto GetExchangeDLDetails(int distributionlistId);
        void DeleteExchangeDistributionList(int distributionlistId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetExchangeDistributionListMembers(int distributionlistsId);
        /// <summary>
        /// Takes all members in one ExchangeDistributionListMembersDto and returns an
        /// ExchangeRecipientListDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto UpdateExchangeDistributionListMembers(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListMembersDto membersDto);
        /// <summary>
        /// Unlike the other removes in this interface, member removal returns an
        /// ExchangeRecipientListDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveExchangeListMembers(int distributionlistsId, int recipientId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetExchangeDistributionListAcceptedSenders(int distributionlistsId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddExchangeDistributionListAcceptedSenders(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListAcceptedSenders(int distributionlistsId, int recipientId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetExchangeDistributionListRejectedSenders(int distributionlistsId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddExchangeDistributionListRejectedSenders(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListRejectedSenders(int distributionlistsId, int recipientId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetExchangeDistributionListSendOnBehalfUsers(int distributionlistsId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, int recipientId);
        /// <summary>
        /// The address calls identify the list by distributionlistsId after the API user id.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> GetListEmailAddresses(int apiUserId, int distributionlistsId);
        void AddListEmailAddress(int apiUserId, int distributionlistsId, string emailAddress);
        /// <summary>
        /// Deletes several addresses in one call, while AddListEmailAddress adds one.
        /// </summary>
        void DeleteListEmailAddress(int apiUserId, int distributionlistsId, System.Collections.Generic.List<string> emailAddresses);
        void SetListPrimaryEmailAddress(int apiUserId, int distributionlistsId, string emailAddress);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListAdvancePropertiesDto GetListProperties(int apiUserId, int distributionlistsId);
        /// <summary>
        /// Takes and returns the same ExchangeDistributionListAdvancePropertiesDto type that
        /// GetListProperties returns.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListAdvancePropertiesDto UpdateListSettings(int apiUserId, int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeDistributionListAdvancePropertiesDto listDet);
        /// <summary>
        /// Takes an UpdateExchangeDLAdminDto and returns an ExchangeRecipientListDto, and has no
        /// matching get or remove.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto UpdateExchangeListAdministrators(int distributionlistsId, BRARENEX.Workflow.Apis.Models.Exchange.UpdateExchangeDLAdminDto input);
        /// <summary>
        /// The send-as group follows the same pattern as the sender groups: get and add return an
        /// ExchangeRecipientListDto, remove returns nothing.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetExchangeDistributionListSendAsPermission(int distributionlistsId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddExchangeDistributionListSendAsPermission(int distributionlistsId, int recipientId);
        void RemoveExchangeDistributionListSendAsPermission(int distributionlistsId, int recipientId);
    }
}
