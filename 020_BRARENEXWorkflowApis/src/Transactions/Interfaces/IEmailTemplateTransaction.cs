/*
 * Declares mail template and mail setting operations that answer with a raw HttpResponseMessage
 * instead of a DTO, so status and body travel together; each call also takes a callContext string.
 */
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailTemplateTransaction
    {
        HttpResponseMessage GetAllEmailTemplates(string callContext);
        /// <summary>
        /// Templates are addressed by emailTemplateId.
        /// </summary>
        HttpResponseMessage UpdateEmailTemplate(int emailTemplateId, BRARENEX.Workflow.Apis.Models.EmailTemplates.EmailTemplateDto input, string callContext);
        HttpResponseMessage DeleteEmailTemplate(int emailTemplateId, string callContext);
        HttpResponseMessage GetEmailTemplatesSettings(string callContext);
        HttpResponseMessage SaveMailSettingList(BRARENEX.Workflow.Apis.Models.MailSetting.MailSettingsListDto input, string callContext);
        HttpResponseMessage SaveAdvanceMailSettings(BRARENEX.Workflow.Apis.Models.MailSetting.AdvanceMailSettingsDto input, string callContext);
        /// <summary>
        /// Advanced settings are looked up by template name.
        /// </summary>
        HttpResponseMessage GetAdvanceMailSettings(string templateName, string callContext);
        /// <summary>
        /// Delivery settings are saved and read here, and SendTestMail takes the same
        /// MailDeliverySettingsDto.
        /// </summary>
        HttpResponseMessage SaveMailDeliverySettings(BRARENEX.Workflow.Apis.Models.EmailTemplates.MailDeliverySettingsDto input, string callContext);
        HttpResponseMessage GetMailDeliverySettings(string callContext);
        HttpResponseMessage SendTestMail(BRARENEX.Workflow.Apis.Models.EmailTemplates.MailDeliverySettingsDto input, string callContext);
    }
}
