namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Office365PublicFolderDetailsResult
    {
        public int PublicFolderId { get; set; }
        public string PublicFolderAddress { get; set; }
        public object OrganizationId { get; set; }
        public object OrganizationEntityTypeId { get; set; }
        public object AsPrimaryDomain { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.EmailAddressesData EmailAddresses { get; set; }
    }
}
