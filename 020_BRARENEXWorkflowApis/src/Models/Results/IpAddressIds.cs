namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class IpAddressIds
    {
        public object Length { get; set; }
    }
}
