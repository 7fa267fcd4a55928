namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ErrorMessagesData
    {
        public string ModelCannotBeEmpty { get; set; }
        public string BadRequest { get; set; }
        public string UserNotBelongsToCurrentlyLoggedInTenant { get; set; }
        public string NoRightsToDoOperationOrServer { get; set; }
        public string OrganizationIdIsRequired { get; set; }
        public string UserIsNotAuthorized { get; set; }
        public string ServerById { get; set; }
        public string ServerNotFound { get; set; }
    }
}
