namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class LevelCategoryHistoryDto
    {
        public object MessageId { get; set; }
        public int UserId { get; set; }
        public object CategoryHistoryId { get; set; }
        public int ApiUserId { get; set; }
    }
}
