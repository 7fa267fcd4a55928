namespace BRARENEX.Workflow.Apis.Models.SharePointServer
{
    /// <summary>
    /// A site template of a SharePoint farm or of SharePoint Online, in a locale.
    /// </summary>
    public class SharePointWebTemplateDto
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string LocaleId { get; set; }
    }
}
