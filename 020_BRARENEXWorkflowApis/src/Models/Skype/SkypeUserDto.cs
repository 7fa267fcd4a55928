namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserDto
    {
        public object SkypeSipDomainId { get; set; }
        public object SkypeSipDomainName { get; set; }
        public object UserType { get; set; }
        public object SkypeRegistrarPoolId { get; set; }
        public int SkypeRegistrarPoolName { get; set; }
        public object ResultCode { get; set; }
        public string ResultMessage { get; set; }
        public object LineUriId { get; set; }
        public object Extension { get; set; }
    }
}
