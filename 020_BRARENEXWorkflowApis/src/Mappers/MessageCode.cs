namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Codes of the mail domain actions' refusals.
    /// </summary>
    public enum MessageCode
    {
        NotFound = 404,
        Forbidden = 403,
        Conflict = 409
    }
}
