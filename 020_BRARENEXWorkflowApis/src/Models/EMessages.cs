namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Outcomes named in the logging and gateway answers.
    /// </summary>
    public enum EMessages
    {
        Success,
        Failure
    }
}
