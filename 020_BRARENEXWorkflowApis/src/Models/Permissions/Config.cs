namespace BRARENEX.Workflow.Apis.Models.Permissions
{
    /// <summary>
    /// Configuration sections of a user's settings.
    /// </summary>
    public enum Config
    {
        DisplaySetting = 1,
        VirtulizationWebConsole = 2
    }
}
