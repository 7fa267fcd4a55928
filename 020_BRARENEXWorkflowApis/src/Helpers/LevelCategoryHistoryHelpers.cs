using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Helpers
{
    /// <summary>
    /// The category (level) history of messages, kept by the message center transaction of the
    /// site's container.
    /// </summary>
    public static class LevelCategoryHistoryHelpers
    {
        private static IMessageCenterTransaction Messages =>
            (IMessageCenterTransaction)WebApiConfig.Resolver.GetService(typeof(IMessageCenterTransaction));

        /// <summary>The message a category history entry belongs to.</summary>
        public static MessageDto MessageCategoryHistoryApiHelper(int messageCategoryHistoryId) =>
            Messages.GetMessageByCategoryHistoryId(messageCategoryHistoryId);

        /// <summary>Moves the message to the user in the category history entry.</summary>
        public static void AssignLevelCategoryHistoryApiHelper(LevelCategoryHistoryDto levelCategoryHistory) =>
            Messages.AssignLevelCategoryHistory(levelCategoryHistory);
    }
}
