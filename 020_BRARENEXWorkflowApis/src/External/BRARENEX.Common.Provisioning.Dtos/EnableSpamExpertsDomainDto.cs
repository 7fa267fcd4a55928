namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class EnableSpamExpertsDomainDto
    {
        /// <summary>A mail domain of the panel.</summary>
        public string MailDomainName { get; set; }
    }
}
