/*
 * Declares the message center: adding messages and replies, checking availability, deletion,
 * status updates, sent and received lists, category history, and reads by id. Several members take
 * an unnamed int arg1 next to the message id, and the untyped reads return object.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMessageCenterTransaction
    {
        int AddNewMessage(BRARENEX.Workflow.Apis.Models.User.MessageDto input);
        /// <summary>
        /// Two IsMessageAvailable overloads; the next one adds a userPermission int to the message
        /// id and arg1.
        /// </summary>
        bool IsMessageAvailable(int messageId, int arg1);
        bool IsMessageAvailable(int messageId, int arg1, int userPermission);
        int DeleteMessage(int messageId, int arg1);
        int UpdateMessageStatus(int messageId, BRARENEX.Workflow.Apis.Models.User.MessageDto input);
        /// <summary>
        /// Sent messages are read by a single unnamed int.
        /// </summary>
        object GetSentMessages(int arg0);
        /// <summary>
        /// Received messages are read by owner and a flag string.
        /// </summary>
        object GetReceivedMessages(int ownerId, string flag);
        bool GetMessageCenterCategoryMessages(int messageId, int arg1);
        /// <summary>
        /// Takes userPermission and a viewNotes flag with the message id and arg1.
        /// </summary>
        object LevelCategoryHistory(int messageId, int arg1, int userPermission, bool viewNotes);
        BRARENEX.Workflow.Apis.Models.User.MessageDto GetMessageById(int messageId);
        /// <summary>
        /// This GetMessageById overload adds a bool arg1 to the message id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.User.MessageDto GetMessageById(int messageId, bool arg1);
        int AddMessageReply(BRARENEX.Workflow.Apis.Models.User.MessageReplyDto input);
        object GetMessageDetails(int messageId, int arg1);
        /// <summary>The message a category history entry belongs to.</summary>
        BRARENEX.Workflow.Apis.Models.User.MessageDto GetMessageByCategoryHistoryId(int messageCategoryHistoryId);
        /// <summary>
        /// Takes a whole LevelCategoryHistoryDto and returns nothing.
        /// </summary>
        void AssignLevelCategoryHistory(BRARENEX.Workflow.Apis.Models.User.LevelCategoryHistoryDto levelCategoryHistory);
    }
}
