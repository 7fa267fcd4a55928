namespace BRARENEX.Workflow.Apis.Models.Attachments
{
    public partial class IpAddressDto
    {
        public int Id { get; set; }
        public string InternalNetwork { get; set; }
        public string InternalAddress { get; set; }
        public string InternetNetwork { get; set; }
        public string InternetAddress { get; set; }
    }
}
