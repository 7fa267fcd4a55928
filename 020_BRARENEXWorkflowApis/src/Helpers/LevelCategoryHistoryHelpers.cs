namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class LevelCategoryHistoryHelpers
    {
        public static BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.UpdateVLanDto MessageCategoryHistoryApiHelper(int messageCategoryHistoryId) { throw new System.NotImplementedException(); }
        public static void AssignLevelCategoryHistoryApiHelper(BRARENEX.Workflow.Apis.Models.User.LevelCategoryHistoryDto levelCategoryHistory) { throw new System.NotImplementedException(); }
    }
}
