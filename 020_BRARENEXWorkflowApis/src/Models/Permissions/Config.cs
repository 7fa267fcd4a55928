namespace BRARENEX.Workflow.Apis.Models.Permissions
{
    public static partial class Config
    {
        public static object DisplaySetting { get; set; }
        public static object VirtulizationWebConsole { get; set; }
    }
}
