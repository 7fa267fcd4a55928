using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailTemplateTransaction
    {
        HttpResponseMessage GetAllEmailTemplates(object callContext);
        HttpResponseMessage UpdateEmailTemplate(int emailTemplateId, BRARENEX.Workflow.Apis.Models.EmailTemplates.EmailTemplateDto input, object callContext);
        HttpResponseMessage DeleteEmailTemplate(int emailTemplateId, object callContext);
        HttpResponseMessage GetEmailTemplatesSettings(object callContext);
        HttpResponseMessage SaveMailSettingList(BRARENEX.Workflow.Apis.Models.MailSetting.MailSettingsListDto input, object callContext);
        HttpResponseMessage SaveAdvanceMailSettings(BRARENEX.Workflow.Apis.Models.MailSetting.AdvanceMailSettingsDto input, object callContext);
        HttpResponseMessage GetAdvanceMailSettings(string templateName, object callContext);
        HttpResponseMessage SaveMailDeliverySettings(BRARENEX.Workflow.Apis.Models.EmailTemplates.MailDeliverySettingsDto input, object callContext);
        HttpResponseMessage GetMailDeliverySettings(object callContext);
        HttpResponseMessage SendTestMail(BRARENEX.Workflow.Apis.Models.EmailTemplates.MailDeliverySettingsDto input, object callContext);
    }
}
