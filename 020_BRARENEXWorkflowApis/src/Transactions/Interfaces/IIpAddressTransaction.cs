/*
 * Declares IP address records: two lookups that each return the first match by internal network or
 * internal address, creation, deletion, a search, and a read by id. Each record is carried as the
 * attachments model's IpAddressDto.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IIpAddressTransaction
    {
        BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto GetFirstByInternalNetwork(string internalNetwork);
        BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto GetFirstByIpAddressInternal(string internalAddress);
        BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto AddIpAddress(BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto input);
        /// <summary>
        /// Returns only a bool, so a caller gets no record back from a deletion.
        /// </summary>
        bool DeleteIpAddress(int ipAddressId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto> GetAllIpAddresses(BRARENEX.Workflow.Apis.Models.Attachments.IpAddressSearchDto searchDto);
        /// <summary>
        /// Unlike the two lookups, this read takes the calling API user's id with the record id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto GetIpAddressById(int ipAddressId, int apiUserId);
    }
}
