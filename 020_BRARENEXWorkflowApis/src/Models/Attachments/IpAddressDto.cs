namespace BRARENEX.Workflow.Apis.Models.Attachments
{
    public partial class IpAddressDto
    {
        public object InternalNetwork { get; set; }
        public object InternalAddress { get; set; }
        public object InternetNetwork { get; set; }
        public object InternetAddress { get; set; }
    }
}
