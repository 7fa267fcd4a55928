namespace BRARENEX.Core.Constants
{
    public static partial class LoggedInUser
    {
        public static int? EntityId { get; set; }
        public static object UserId { get; set; }
        public static object ConditionalApiUserId { get; set; }
        public static object CompanyLogoUrl { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.ConditionalApiLoginId ConditionalApiLoginId { get; set; }
        public static object ApiLoginId { get; set; }
    }
}
