// Stand-in for the control panel's backend (see InMemoryBackend.cs): the mails the panel sends (kept
// as its sent-mail log, none leaves the machine), mail templates and delivery settings, the message
// center and support tickets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using AutoMapper;
using BRARENEX.Workflow.Apis.Models.EmailTemplates;
using BRARENEX.Workflow.Apis.Models.Emails;
using BRARENEX.Workflow.Apis.Models.MailSetting;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Response;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Ticket;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>A mail the panel sent.</summary>
    public class EmailRecord : IRecord
    {
        public int Id { get; set; }
        /// <summary>The user the mail was sent for.</summary>
        public int OwnerId { get; set; }
        public string ToAddress { get; set; }
        public string EmailType { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime SentOn { get; set; } = DateTime.UtcNow;
        /// <summary>"Queued" until the mail job sends it, then "Sent".</summary>
        public string Status { get; set; } = "Queued";
    }

    public class EmailTemplateRecord : EmailTemplateDto, IRecord
    {
    }

    public class MessageRecord : MessageDto, IRecord
    {
        public DateTime SentOn { get; set; } = DateTime.UtcNow;
        public List<MessageReplyDto> Replies { get; set; } = new List<MessageReplyDto>();
        public List<LevelCategoryHistoryDto> CategoryHistory { get; set; } = new List<LevelCategoryHistoryDto>();
    }

    public class TicketRecord : TicketDto, IRecord
    {
    }

    public class TicketResponseRecord : TicketResponseDto, IRecord
    {
        public int Id { get => TicketResponseId; set => TicketResponseId = value; }
    }

    public class TicketCategoryRecord : CategoryDto, IRecord
    {
    }

    public class AttachmentRecord : AttachmentsDto, IRecord
    {
        public int Id { get => AttachmentId; set => AttachmentId = value; }
    }

    public partial class InMemoryBackend : IEmailHelperTransaction, IEmailsTransaction, INatIpAddressTransaction, IEmailTemplateTransaction,
        IMessageCenterTransaction, ITicketTransaction
    {
        public Table<EmailRecord> Emails { get; } = new Table<EmailRecord>();
        public Table<EmailTemplateRecord> EmailTemplates { get; } = new Table<EmailTemplateRecord>();
        public ConcurrentDictionary<string, AdvanceMailSettingsDto> MailSettings { get; } = new ConcurrentDictionary<string, AdvanceMailSettingsDto>(StringComparer.OrdinalIgnoreCase);
        public MailDeliverySettingsDto MailDelivery { get; set; }
        /// <summary>The NAT rules of the panel's network: a public address to the internal one it reaches.</summary>
        public ConcurrentDictionary<string, string> NatIpAddresses { get; } = new ConcurrentDictionary<string, string>();
        public Table<MessageRecord> Messages { get; } = new Table<MessageRecord>();
        public Table<TicketRecord> Tickets { get; } = new Table<TicketRecord>();
        public Table<TicketResponseRecord> TicketResponses { get; } = new Table<TicketResponseRecord>();
        public Table<TicketCategoryRecord> TicketCategories { get; } = new Table<TicketCategoryRecord>();
        public Table<AttachmentRecord> Attachments { get; } = new Table<AttachmentRecord>();

        /// <summary>Sends a mail of a template (its subject, the values in its body); false when there is no address or the template is off.</summary>
        private bool Send(int ownerId, string toAddress, string emailType, params object[] values)
        {
            if (string.IsNullOrWhiteSpace(toAddress) || MailSettings.TryGetValue(emailType, out var setting) && !setting.IsEnabled)
                return false;
            var template = EmailTemplates.All().FirstOrDefault(t => string.Equals(t.TemplateName, emailType, StringComparison.OrdinalIgnoreCase));
            Emails.Add(new EmailRecord
            {
                OwnerId = ownerId,
                ToAddress = toAddress,
                EmailType = emailType,
                Subject = template?.Subject ?? emailType,
                Body = string.Join(Environment.NewLine, new[] { template?.Body }.Concat(values.Select(v => v?.ToString())).Where(v => v != null))
            });
            return true;
        }

        private static HttpResponseMessage Answer(HttpStatusCode status, object value) =>
            new HttpResponseMessage(status) { Content = new ObjectContent<object>(value, new JsonMediaTypeFormatter()) };

        #region IEmailHelperTransaction

        public bool SendUserLoginDetailsToNewlyCreatedUser(Record record) => Send(record.UserId, record.Email, "NewUser", record.FirstName, Users.Find(record.UserId)?.UserName);

        public bool SendPasswordRetrievalUrlToOneUser(int userId, string firstName, string email, string confirmationHash, DateTime confirmationHashExpireDate) =>
            Send(userId, email, "PasswordRetrieval", firstName, $"panel-users/passwords/{confirmationHash}/confirm", confirmationHashExpireDate.ToString("u"));

        public bool SendConfirmationPasswordRetrievalToOneUser(int userId, string firstName, string email, string resetPassword) =>
            Send(userId, email, "PasswordReset", firstName, resetPassword);

        public bool SendPasswordRetrievalWithPasswordToOneUser(int userId, string firstName, string email, Record record) =>
            Send(userId, email, "NewPassword", firstName, record?.ResetPassword);

        #endregion

        #region IEmailsTransaction, INatIpAddressTransaction

        private IEnumerable<EmailRecord> EmailsOf(int conditionalApiUserId) => Emails.All().Where(e => Sees(conditionalApiUserId, e.OwnerId));

        private int DeleteEmails(IEnumerable<EmailRecord> emails) => emails.ToList().Count(e => Emails.Remove(e.Id));

        public object GetEmails(int conditionalApiUserId, EmailsSearchDto searchDto)
        {
            var emails = EmailsOf(conditionalApiUserId).Where(e => searchDto.ByUserId == 0 || e.OwnerId == searchDto.ByUserId)
                .Where(e => string.IsNullOrEmpty(searchDto.ToAddress) || string.Equals(e.ToAddress, searchDto.ToAddress, StringComparison.OrdinalIgnoreCase))
                .Where(e => string.IsNullOrEmpty(searchDto.EmailType) || e.EmailType == searchDto.EmailType).OrderByDescending(e => e.Id).ToList();
            var size = searchDto.PageSize > 0 ? searchDto.PageSize : emails.Count;
            return new { TotalCount = emails.Count, Emails = emails.Skip(Math.Max(searchDto.Page - 1, 0) * size).Take(size).ToList() };
        }

        public int GetOwnerId(int emailId) => Emails.Find(emailId)?.OwnerId ?? 0;

        public object DeleteEmailById(int emailId, string email) => Emails.Remove(emailId) ? 1 : throw new NotFoundException($"No email {emailId}.");

        public object DeleteAllEmails(int conditionalApiUserId, string email) => DeleteEmails(EmailsOf(conditionalApiUserId));

        public object DeleteSentToEmails(string toaddress, int conditionalApiUserId, string email) =>
            DeleteEmails(EmailsOf(conditionalApiUserId).Where(e => string.Equals(e.ToAddress, toaddress, StringComparison.OrdinalIgnoreCase)));

        public object DeleteEmailsByEmailType(string emailtype, int conditionalApiUserId, string email) => DeleteEmails(EmailsOf(conditionalApiUserId).Where(e => e.EmailType == emailtype));

        public object DeleteSentBeforeDate(DateTime sentbefore, int conditionalApiUserId, string email) => DeleteEmails(EmailsOf(conditionalApiUserId).Where(e => e.SentOn < sentbefore));

        public object GetEmailDetails(int emailId, int conditionalApiUserId) =>
            EmailsOf(conditionalApiUserId).FirstOrDefault(e => e.Id == emailId) ?? throw new NotFoundException($"No email {emailId}.");

        public object ResendEmail(int emailId, int conditionalApiUserId)
        {
            var email = (EmailRecord)GetEmailDetails(emailId, conditionalApiUserId);
            return Emails.Add(new EmailRecord { OwnerId = email.OwnerId, ToAddress = email.ToAddress, EmailType = email.EmailType, Subject = email.Subject, Body = email.Body });
        }

        public object SendMailForWebsiteCreation(int serverId, int apiUserId, EmailContentSearchDto searchDto)
        {
            var user = Users.Find(apiUserId) ?? throw new NotFoundException($"No user {apiUserId}.");
            return Send(user.Id, user.Email, "WebsiteCreation", searchDto.Url, searchDto.Status, searchDto.PackageName, searchDto.WebMailEp, searchDto.WebAdminEp, searchDto.AplicationPoolType);
        }

        public bool IsIpAddressAllowed(string ip, string internalIp) =>
            string.IsNullOrEmpty(ip) || ip == internalIp || NatIpAddresses.TryGetValue(ip, out var target) && target == internalIp;

        #endregion

        #region IEmailTemplateTransaction

        public HttpResponseMessage GetAllEmailTemplates(string callContext) => Answer(HttpStatusCode.OK, EmailTemplates.All());

        public HttpResponseMessage UpdateEmailTemplate(int emailTemplateId, EmailTemplateDto input, string callContext)
        {
            var template = EmailTemplates.Find(emailTemplateId);
            if (template == null)
                return Answer(HttpStatusCode.NotFound, new { Message = $"No email template {emailTemplateId}." });
            template.Subject = input.Subject;
            template.Body = input.Body;
            return Answer(HttpStatusCode.OK, template);
        }

        public HttpResponseMessage DeleteEmailTemplate(int emailTemplateId, string callContext) => EmailTemplates.Remove(emailTemplateId)
            ? Answer(HttpStatusCode.OK, new { Message = "The email template has been deleted." })
            : Answer(HttpStatusCode.NotFound, new { Message = $"No email template {emailTemplateId}." });

        public HttpResponseMessage GetEmailTemplatesSettings(string callContext) => Answer(HttpStatusCode.OK, MailSettings.Values.OrderBy(s => s.TemplateName).ToList());

        public HttpResponseMessage SaveMailSettingList(MailSettingsListDto input, string callContext)
        {
            foreach (var setting in input.MailSettings)
                SaveAdvanceMailSettings(setting, callContext);
            return GetEmailTemplatesSettings(callContext);
        }

        public HttpResponseMessage SaveAdvanceMailSettings(AdvanceMailSettingsDto input, string callContext)
        {
            if (!EmailTemplates.All().Any(t => string.Equals(t.TemplateName, input.TemplateName, StringComparison.OrdinalIgnoreCase)))
                return Answer(HttpStatusCode.BadRequest, new { Message = $"No email template {input.TemplateName}." });
            return Answer(HttpStatusCode.OK, MailSettings[input.TemplateName] = input);
        }

        public HttpResponseMessage GetAdvanceMailSettings(string templateName, string callContext) => MailSettings.TryGetValue(templateName, out var setting)
            ? Answer(HttpStatusCode.OK, setting)
            : Answer(HttpStatusCode.NotFound, new { Message = $"No settings of email template {templateName}." });

        public HttpResponseMessage SaveMailDeliverySettings(MailDeliverySettingsDto input, string callContext) => Answer(HttpStatusCode.OK, MailDelivery = input);

        public HttpResponseMessage GetMailDeliverySettings(string callContext) => MailDelivery == null
            ? Answer(HttpStatusCode.NotFound, new { Message = "No mail delivery settings." })
            : Answer(HttpStatusCode.OK, MailDelivery);

        public HttpResponseMessage SendTestMail(MailDeliverySettingsDto input, string callContext) => Send(0, input.ToAddress, "Test", $"Sent through {input.SmtpHost}:{input.SmtpPort}.")
            ? Answer(HttpStatusCode.OK, new { Message = $"A test mail was sent to {input.ToAddress}." })
            : Answer(HttpStatusCode.BadRequest, new { Message = "The test mail was not sent: it has no address, or its template is off." });

        #endregion

        #region IMessageCenterTransaction

        public int AddNewMessage(MessageDto input)
        {
            var message = Mapper.Map<MessageRecord>(input);
            message.Id = 0;
            message.Status = message.Status ?? "Open";
            return Messages.Add(message).Id;
        }

        public bool IsMessageAvailable(int messageId, int arg1) => Messages.Find(messageId) is MessageRecord m && (m.SenderId == arg1 || m.ReceiverId == arg1);

        public bool IsMessageAvailable(int messageId, int arg1, int userPermission) => IsMessageAvailable(messageId, arg1);

        public int DeleteMessage(int messageId, int arg1) => IsMessageAvailable(messageId, arg1) && Messages.Remove(messageId) ? 1 : 0;

        public int UpdateMessageStatus(int messageId, MessageDto input)
        {
            var message = Messages.Find(messageId);
            if (message == null)
                return 0;
            message.Status = input.Status;
            message.Replies.Add(new MessageReplyDto { MessageId = messageId, SenderId = input.SenderId, Message = input.Message, Summary = input.Status });
            if (input.Status != "Mark Done")
                message.CurrentLevel++;
            return 1;
        }

        public object GetSentMessages(int arg0) => Messages.All().Where(m => m.SenderId == arg0).ToList();

        public object GetReceivedMessages(int ownerId, string flag) => Messages.All().Where(m => m.ReceiverId == ownerId && (string.IsNullOrEmpty(flag) || m.Flag == flag)).ToList();

        public bool GetMessageCenterCategoryMessages(int messageId, int arg1) => Messages.Find(messageId)?.CategoryHistory.Any(h => h.UserId == arg1 || h.ApiUserId == arg1) == true;

        public object LevelCategoryHistory(int messageId, int arg1, int userPermission, bool viewNotes)
        {
            var message = Messages.Find(messageId);
            return new { message?.Replies, CategoryHistory = viewNotes ? message?.CategoryHistory : null };
        }

        public MessageDto GetMessageById(int messageId) => Messages.Find(messageId);

        public MessageDto GetMessageById(int messageId, bool arg1) => Messages.Find(messageId);

        public int AddMessageReply(MessageReplyDto input)
        {
            var message = Messages.Find(input.MessageId);
            if (message == null)
                return 0;
            message.Replies.Add(input);
            return message.Replies.Count;
        }

        public object GetMessageDetails(int messageId, int arg1) => IsMessageAvailable(messageId, arg1) ? Messages.Find(messageId) : null;

        public MessageDto GetMessageByCategoryHistoryId(int messageCategoryHistoryId) =>
            Messages.All().FirstOrDefault(m => m.MessageCategoryHistoryId == messageCategoryHistoryId) ?? throw new NotFoundException($"No message of category history {messageCategoryHistoryId}.");

        public void AssignLevelCategoryHistory(LevelCategoryHistoryDto levelCategoryHistory) =>
            (Messages.Find(levelCategoryHistory.MessageId) ?? throw new NotFoundException($"No message {levelCategoryHistory.MessageId}.")).CategoryHistory.Add(levelCategoryHistory);

        #endregion

        #region ITicketTransaction

        private TicketRecord Ticket(int ticketId, int conditionalApiUserId) =>
            Tickets.Find(ticketId) is TicketRecord t && Sees(conditionalApiUserId, t.UserId) ? t : null;

        public Dictionary<string, int> GetTicketStats(int conditionalApiUserId) =>
            Tickets.All().Where(t => Ticket(t.Id, conditionalApiUserId) != null).GroupBy(t => t.Status).ToDictionary(g => g.Key, g => g.Count());

        public List<TicketDto> GetAllTickets(TicketSearchDto input, int conditionalApiUserId, out int totalCount)
        {
            var tickets = Tickets.All().Where(t => Ticket(t.Id, conditionalApiUserId) != null)
                .Where(t => (string.IsNullOrEmpty(input.Status) || t.Status == input.Status) && (input.CategoryId == 0 || t.CategoryId == input.CategoryId)).ToList();
            totalCount = tickets.Count;
            var size = input.PageSize > 0 ? input.PageSize : tickets.Count;
            return tickets.Skip(Math.Max(input.Page - 1, 0) * size).Take(size).Cast<TicketDto>().ToList();
        }

        public TicketDto GetTicketDetail(int ticketId, int conditionalApiUserId) => Ticket(ticketId, conditionalApiUserId);

        public bool DeleteTicket(int ticketId, int conditionalApiUserId) => Ticket(ticketId, conditionalApiUserId) != null && Tickets.Remove(ticketId);

        private void CheckCategory(int categoryId)
        {
            if (categoryId != 0 && TicketCategories.Find(categoryId) == null)
                throw new BadRequestException($"No ticket category {categoryId}.");
        }

        public TicketDto AddTicket(TicketDto input, int apiUserId)
        {
            CheckCategory(input.CategoryId);
            var ticket = Mapper.Map<TicketRecord>(input);
            ticket.Id = 0;
            ticket.UserId = apiUserId;
            ticket.Status = ticket.Status ?? "Open";
            ticket.CreatedOn = DateTime.UtcNow;
            Tickets.Add(ticket);
            ticket.TicketNumber = ticket.TicketNumber ?? $"T{ticket.Id:D6}";
            return ticket;
        }

        public TicketDto UpdateTicket(TicketDto input, int conditionalApiUserId)
        {
            var ticket = Ticket(input.Id, conditionalApiUserId);
            if (ticket == null)
                return null;
            CheckCategory(input.CategoryId);
            (ticket.Subject, ticket.Description, ticket.Status, ticket.Priority, ticket.CategoryId) =
                (input.Subject, input.Description ?? ticket.Description, input.Status ?? ticket.Status, input.Priority ?? ticket.Priority, input.CategoryId);
            return ticket;
        }

        public TicketResponseDto ReplyTicket(int ticketId, TicketResponseDto input, int apiUserId, int conditionalApiUserId)
        {
            if (Ticket(ticketId, conditionalApiUserId) == null)
                return null;
            var reply = Mapper.Map<TicketResponseRecord>(input);
            (reply.Id, reply.TicketId, reply.UserId, reply.CreatedOn) = (0, ticketId, apiUserId, DateTime.UtcNow);
            return TicketResponses.Add(reply);
        }

        public List<TicketResponseDto> GetTicketReplies(int ticketId, int conditionalApiUserId) =>
            Ticket(ticketId, conditionalApiUserId) == null ? null : TicketResponses.All().Where(r => r.TicketId == ticketId).Cast<TicketResponseDto>().ToList();

        public CategoryDto AddCategory(CategoryDto input)
        {
            var category = Mapper.Map<TicketCategoryRecord>(input);
            category.Id = 0;
            return TicketCategories.Add(category);
        }

        public bool DeleteCategory(int categoryId)
        {
            if (Tickets.All().Any(t => t.CategoryId == categoryId))
                throw new BadRequestException($"Tickets are filed under category {categoryId}.");
            return TicketCategories.Remove(categoryId);
        }

        public List<CategoryDto> GetAllCategories() => TicketCategories.All().Cast<CategoryDto>().ToList();

        public CategoryDto GetCategoryDetail(int categoryId) => TicketCategories.Find(categoryId);

        public CategoryDto UpdateCategory(CategoryDto input) => TicketCategories.Find(input.Id) is TicketCategoryRecord c ? Mapper.Map(input, c) : null;

        public AttachmentsDto AddAttachment(AttachmentsDto input, int conditionalApiUserId)
        {
            if (Ticket(input.TicketId, conditionalApiUserId) == null)
                return null;
            var attachment = Mapper.Map<AttachmentRecord>(input);
            attachment.Id = 0;
            return Attachments.Add(attachment);
        }

        public List<AttachmentsDto> GetAllAttachments(int ticketId, int conditionalApiUserId) =>
            Ticket(ticketId, conditionalApiUserId) == null ? null : Attachments.All().Where(a => a.TicketId == ticketId).Cast<AttachmentsDto>().ToList();

        public AttachmentsDto GetAttachmentDetail(int ticketId, int attachmentId, int conditionalApiUserId) =>
            GetAllAttachments(ticketId, conditionalApiUserId)?.FirstOrDefault(a => a.AttachmentId == attachmentId);

        #endregion
    }
}
