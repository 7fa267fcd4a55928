namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    /// <summary>
    /// Result codes of the backup (Rbx) actions.
    /// </summary>
    public enum ErrorCodes
    {
        OK = 200
    }
}
