/*
 * A response type, a name and an address, all strings and null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderDto
    {
        public string ResponseType { get; set; }
        public string PFName { get; set; }
        public string PublicFolderAddress { get; set; }
    }
}
