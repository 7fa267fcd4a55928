namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IIpAddressTransaction
    {
        BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto GetFirstByInternalNetwork(object internalNetwork);
        BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto GetFirstByIpAddressInternal(string internalAddress);
        BRARENEX.Workflow.Apis.Models.Attachments.DeleteAutomationOutputDto AddIpAddress(BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto input);
        bool DeleteIpAddress(int ipAddressId);
        BRARENEX.Workflow.Apis.Models.Attachments.DeleteAutomationOutputDto GetAllIpAddresses(BRARENEX.Workflow.Apis.Models.Attachments.IpAddressSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Attachments.DeleteAutomationOutputDto GetIpAddressById(int ipAddressId, int apiUserId);
    }
}
