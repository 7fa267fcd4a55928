namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Office365PublicFolderDetailsResult
    {
        public int PublicFolderId { get; set; }
        public string PublicFolderAddress { get; set; }
        public int? OrganizationId { get; set; }
        public int OrganizationEntityTypeId { get; set; }
        public string AsPrimaryDomain { get; set; }
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> EmailAddresses { get; set; }
    }
}
