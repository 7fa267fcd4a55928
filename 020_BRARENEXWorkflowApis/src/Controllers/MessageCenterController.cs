/*
 * Web API controller under the "message-center" route prefix that lets the signed-in user send
 * messages, soft delete them, update their status, list sent and received messages, read reply and
 * level history, post replies and fetch message details. Every action first resolves the caller
 * through ValidateRights() and returns the unauthorized response when it yields null. It then
 * hands the work to the injected transaction services. Actions on one message first check
 * IsMessageAvailable for the caller and answer 404 when it is false. Any exception is logged and
 * returned as a 500 whose body is the exception message.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Controllers {
    /// <summary>
    /// The ValidateRights attribute on the class applies to every action here, on top of the
    /// ValidateRights() call each action makes itself.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("message-center")]
    public class MessageCenterController : BaseController {
        /// <summary>
        /// Transaction services supplied through the constructor; the actions delegate all reads
        /// and writes to these.
        /// </summary>
        private readonly IMessageCenterTransaction _messageCenterTransaction;
        private readonly IUserPermissionsTransaction _userPermissionTransaction;
        private readonly IEmailsTransaction _emailTransaction;
        private readonly IUserTransaction _userTransaction;

        #region Constructor
        /// <summary>
        /// The constructor only stores the four services, matching each parameter to its field by
        /// name rather than by position.
        /// </summary>
        public MessageCenterController(IMessageCenterTransaction messageCenterTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IUserTransaction userTransaction, IEmailsTransaction emailTransaction) {
            _messageCenterTransaction = messageCenterTransaction;
            _userPermissionTransaction = userPermTransaction;
            _emailTransaction = emailTransaction;
            _userTransaction = userTransaction;
        }
        #endregion

        #region Messages Operations
        /// <summary>
        /// Post Method for addition of new Message
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("MessageCenter", "AddNewMessage", "", "input.VariableName")]
        [HttpPost]
        [Route("")]
        public HttpResponseMessage AddNewMessage(MessageDto input) {
            try {
                // Summary and Message are HTML-decoded before any other step, so the stored text
                // holds the decoded characters; for example "&lt;b&gt;" is saved as "<b>".
                input.Summary = WebUtility.HtmlDecode(input.Summary);
                input.Message = WebUtility.HtmlDecode(input.Message);

                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                // The sender is always the authenticated caller, which replaces any SenderId sent
                // in the request body.
                input.SenderId = Convert.ToInt32(userId);

                // This check runs after the override, so it compares the caller's own id with
                // ReceiverId.
                if (input.SenderId == input.ReceiverId) {
                    return ApiResponse("You can't send message to yourself.", HttpStatusCode.BadRequest);
                }

                // The flag selects how ReceiverId is read. If Flag is null, Trim throws and the
                // request ends in the catch block's 500 response.
                input.Flag = input.Flag.Trim();

                // The flags "s" and "SNB" are refused before anything is stored. The comparisons
                // are case-sensitive, so "S" is not caught here.
                if ((input.Flag == "s" || input.Flag == "SNB")) {
                    return ApiResponse("Collections isn't support.");
                }

                // For "g", ReceiverId is treated as a group id. A group with no distinct users
                // returns 404 with an empty list as the body.
                if (input.Flag == "g") {
                    var users = _userPermissionTransaction.GetDistinctUsersIdFromGroup(input.ReceiverId);
                    if (users == null || users.Count == 0) {
                        var res = new List<int>();
                        return Content(HttpStatusCode.NotFound, res);
                    }
                }

                // For "u", ReceiverId is checked as a project member visible to the sender, with
                // user-rights checking on. A null or empty result returns 400 with an error
                // object. Flags other than s, SNB, g and u skip every recipient check.
                if (input.Flag == "u") {
                    var user = _userTransaction.GetProjectMembers(1, input.ReceiverId, null, "u", false,
                        checkUserRights: true, conditionalApiUserId: input.SenderId);
                    if (user == null || user.Count == 0) {
                        return Content(HttpStatusCode.BadRequest, new { error = "You cannot send messages to this user. Either the user does not exist or it's a deactivated user." });
                    }
                }

                // Runs only when both the category history id and the receiver are positive. It
                // assigns the level category history before the message is inserted, so this
                // assignment stays in place even if the insert then fails.
                if (input.MessageCategoryHistoryId > 0 && input.ReceiverId > 0) {
                    var message = LevelCategoryHistoryHelpers.MessageCategoryHistoryApiHelper(input.MessageCategoryHistoryId);
                    // The DTO takes the message id from the helper lookup, the receiver as the
                    // user, and the caller as the API user.
                    var levelCategoryHistory = new LevelCategoryHistoryDto {
                        MessageId = message.Id,
                        UserId = Convert.ToInt32(input.ReceiverId),
                        CategoryHistoryId = input.MessageCategoryHistoryId,
                        ApiUserId = Convert.ToInt32(userId) 
                    };
                    LevelCategoryHistoryHelpers.AssignLevelCategoryHistoryApiHelper(levelCategoryHistory);
                }

                // Insertion of Message
                var resultId = _messageCenterTransaction.AddNewMessage(input);

                // A positive id means the row was inserted. Zero or a negative value gives the "No
                // record was inserted." response with ApiResponse's default status.
                var responseMessage = resultId > 0 ? ApiResponse("Record inserted Successfully", HttpStatusCode.OK) :
                    ApiResponse("No record was inserted.");

                return responseMessage;
            }
            catch (Exception ex) {
                // The exception is logged, and its message is sent back to the client with status
                // 500.
                Log.Error("AddNewMessage Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Delete Method to Soft Delete a Message
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns></returns>
        [Route("{messageId:int:min(1)}")]
        [Audit("MessageCenter", "DeleteMessage", "messageId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteMessage(int messageId) {
            try {
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                // The route constraint already ensures messageId is at least 1. This check
                // confirms that the message is available to the caller before anything is deleted.
                var isMessage = _messageCenterTransaction.IsMessageAvailable(messageId,Convert.ToInt32(userId));
                if (isMessage == false) {
                    return ApiResponse("Act not found", HttpStatusCode.NotFound);
                }

                var resultDelete = _messageCenterTransaction.DeleteMessage(messageId,Convert.ToInt32(userId));

                // A positive affected count means the delete succeeded; zero gives the "No record
                // was deleted" response.
                var responseMessage = resultDelete > 0 ? ApiResponse("Record deleted Successfully.") :
                    ApiResponse("No record was deleted against this Id.");
                return responseMessage;
            }
            catch (Exception ex) {
                Log.Error("DeleteMessage Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Messages History
        /// <summary>
        /// Put Method for Updation of Message Status
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{messageId:int:min(1)}")]
        [Audit("MessageCenter", "UpdateMessageStatus", "messageId", "")]
        [HttpPut]
        public HttpResponseMessage UpdateMessageStatus(int messageId, MessageDto input) {
            try {
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                // SenderId is overwritten with the caller's id. It is used for the availability
                // check and is also passed along inside input to the update.
                input.SenderId = Convert.ToInt32(userId);
                var isMessage = _messageCenterTransaction.IsMessageAvailable(messageId,input.SenderId);
                if (isMessage == false) {
                    return ApiResponse("Act not found.", HttpStatusCode.NotFound);
                }

                // Only the exact status "Mark Done" replaces the message text with "Mark as Done".
                // Any other status keeps the text the client sent.
                if (input.Status == "Mark Done")
                    input.Message = "Mark as Done";
                
                var resultUpdate = _messageCenterTransaction.UpdateMessageStatus(messageId, input);

                var responseMessage = resultUpdate > 0 ? ApiResponse("Record updated Successfully", HttpStatusCode.OK) :
                    ApiResponse("No record updated against this Id.");

                return responseMessage;
            }
            catch (Exception ex) {
                Log.Error("UpdateMessageStatus Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Get Method to Get User Sent Messages
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("sent-messages")]
        public HttpResponseMessage GetSentMessages() {
            try {
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                // Returns whatever the transaction gives for the caller with status 200, including
                // an empty result.
                var sentMessages = _messageCenterTransaction.GetSentMessages(Convert.ToInt32(userId));
                return Content(HttpStatusCode.OK, sentMessages);
            }
            catch (Exception ex) {
                Log.Error("GetSentMessages Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Get Method to Get User Inbox Messages
        /// </summary>
        /// <param name="ownerId"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        [Route("received-messages")]
        [HttpGet]
        public HttpResponseMessage GetReceivedMessages([FromUri] int ownerId = 0, string flag = "") {
            try {
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }
                // A flag that is not blank is trimmed. A null or whitespace-only flag is passed
                // through unchanged.
                flag = !string.IsNullOrWhiteSpace(flag) ? flag.Trim() : flag;
                // An ownerId of 0 is turned into null before ConditionalGetUserIdForDataSet picks
                // the id whose inbox is read. Its result replaces ownerId.
                ownerId = ConditionalGetUserIdForDataSet(ownerId == 0 ? (int?)null : ownerId);

                var inMessages = _messageCenterTransaction.GetReceivedMessages(ownerId,flag);
                return Content(HttpStatusCode.OK, inMessages);
            }
            catch (Exception ex) {
                Log.Error("GetReceivedMessages Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Get Method to Get Message Replies
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns></returns>
        [Route("{messageId:int:min(1)}/message-replies")]
        [Audit("MessageCenter", "MessageReplies", "messageId", "")]
        [HttpGet]
        public HttpResponseMessage MessageReplies(int messageId) {
            try {
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                var isMessage = _messageCenterTransaction.IsMessageAvailable(messageId,Convert.ToInt32(userId));
                if (isMessage == false) {
                    return ApiResponse("Act not found.", HttpStatusCode.NotFound);
                }

                // The boolean returned here becomes viewNotes and controls what the history call
                // below includes.
                bool viewNotes = _messageCenterTransaction.GetMessageCenterCategoryMessages(messageId, Convert.ToInt32(userId));

                // The EscalationMatrix permission is sent to the history lookup as its integer
                // value.
                int userPermission = Convert.ToInt32(Permission.EscalationMatrix);
                var levelCategoryHistoryDetail = _messageCenterTransaction.LevelCategoryHistory(messageId, Convert.ToInt32(userId), userPermission, viewNotes);
                return Content(HttpStatusCode.OK, levelCategoryHistoryDetail);
            }
            catch (Exception ex) {
                Log.Error("MessageReplies Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Post Method for addition of Reply to Messages
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("MessageCenter", "AddMessageReply", "", "input.VariableName")]
        [Route("{messageId:int:min(1)}/message-replies")]
        [HttpPost]
        public HttpResponseMessage AddMessageReply(MessageReplyDto input) {
            try {
                input.Summary = WebUtility.HtmlDecode(input.Summary);
                input.Message = WebUtility.HtmlDecode(input.Message);
                
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                // Unlike the other actions, the availability check for a reply also receives the
                // NotesModule permission.
                var userPermission = Convert.ToInt32(Permission.NotesModule);


                // The message id is taken from the request body. The action has no parameter bound
                // to the route's messageId.
                var isMessage = _messageCenterTransaction.IsMessageAvailable(input.MessageId, Convert.ToInt32(userId), userPermission);
                if (isMessage == false) {
                    return ApiResponse("Act not found.", HttpStatusCode.NotFound);
                }

                var message = _messageCenterTransaction.GetMessageById(input.MessageId);

                // The reply goes to the other party of the original message. For example, with
                // sender 5 and receiver 9, a reply from caller 5 goes to 9, and a reply from
                // caller 9 (or from any other caller) goes to 5.
                input.ReceiverId = Convert.ToInt32(userId) == message.SenderId ? message.ReceiverId : message.SenderId;
                // The sender of the reply is always the caller, set after the receiver has been
                // worked out.
                input.SenderId = Convert.ToInt32(userId);

                // Insertion of Message
                var resultId = _messageCenterTransaction.AddMessageReply(input);

                var responseMessage = resultId > 0 ? ApiResponse("Record inserted Successfully", HttpStatusCode.OK) :
                    ApiResponse("No record was inserted.");

                return responseMessage;
            }
            catch (Exception ex) {
                Log.Error("AddMessageReply Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }

        #endregion

        #region Get Message Details
        /// <summary>
        /// Get Method to Get Message Details
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns></returns>
        [Route("{messageId:int:min(1)}",Name = "GetMessageDetails")]
        [HttpGet]
        public HttpResponseMessage GetMessageDetails(int messageId) {
            try {
                var userId = ValidateRights();
                if (userId == null) {
                    return UnAuthorizedResponse();
                }

                var message = _messageCenterTransaction.GetMessageDetails(messageId, Convert.ToInt32(userId));
                // A null result means the message could not be found for this caller, so the
                // action returns 404.
                return message != null ? Content(HttpStatusCode.OK, message) : ApiResponse("Act not found", HttpStatusCode.NotFound);
            }
            catch (Exception ex) {
                Log.Error("GetMessageDetails Method Caught Exception :\n\n", ex);
                return ApiResponse(ex.Message, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads the message with GetMessageById's second argument set to true. It returns 0 when
        /// the status is "Mark Done" and the message's CurrentLevel otherwise; for example, status
        /// "Open" with CurrentLevel 3 gives 3.
        /// </summary>
        private int GetMessageStatusCount(int messageId, int userId, bool isDeleted = false)
        {
            var messageObj = _messageCenterTransaction.GetMessageById(messageId, true);
            return messageObj.Status == "Mark Done" ? 0 : messageObj.CurrentLevel;
        }

        /// <summary>
        /// Fetches the user details for senderId, passing it as both the conditional API user and
        /// the owner id.
        /// </summary>
        private UserDto GetSenderObject(int senderId) {
            return _userTransaction.GetUserDetails(false, conditionalApiUserId: senderId, ownerId: senderId);
        }
        #endregion
    }
}
