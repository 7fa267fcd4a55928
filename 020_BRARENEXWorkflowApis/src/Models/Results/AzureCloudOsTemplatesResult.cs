/*
 * Holds a list of Azure cloud OS templates, with a total record count kept separately from the
 * list.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AzureCloudOsTemplatesResult
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto> CloudOsTemplates { get; set; }
        public int TotalRecords { get; set; }
    }
}
