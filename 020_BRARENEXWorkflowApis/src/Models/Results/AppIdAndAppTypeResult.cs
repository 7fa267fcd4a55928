namespace BRARENEX.Workflow.Apis.Models.Results
{
    /// <summary>
    /// The application a request is made in and its kind ("Office365/MailContacts"); the root
    /// kind is the part before the first "/".
    /// </summary>
    public class AppIdAndAppTypeResult
    {
        public string AppId { get; set; }
        public string AppType { get; set; }

        public string GetRootAppType() => AppType?.Split('/')[0];
    }
}
