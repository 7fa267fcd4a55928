namespace BRARENEX.Workflow.Apis.Models.Attachments
{
    public partial class IpAddressDto
    {
        public object InternalNetwork { get; set; }
        public string InternalAddress { get; set; }
        public object InternetNetwork { get; set; }
        public string InternetAddress { get; set; }
    }
}
