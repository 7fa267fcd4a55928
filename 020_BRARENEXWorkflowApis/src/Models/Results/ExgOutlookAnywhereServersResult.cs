/*
 * Wraps a list of Outlook Anywhere settings entries of type OutlookAnywhrDto.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExgOutlookAnywhereServersResult
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Results.OutlookAnywhrDto> OutlookAnywhereSettingsList { get; set; }
    }
}
