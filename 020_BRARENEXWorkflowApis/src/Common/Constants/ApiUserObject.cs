namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public static partial class ApiUserObject
    {
        public static object UserId { get; set; }
    }
}
