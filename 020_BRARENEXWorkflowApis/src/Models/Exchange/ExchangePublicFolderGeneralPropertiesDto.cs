/*
 * Holds only the PFName string, null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderGeneralPropertiesDto
    {
        public string PFName { get; set; }
    }
}
