/*
 * Exposes HTTP endpoints for email templates, general mail settings, per-template advanced
 * settings and mail delivery settings. Each action forwards its route values or request body, with
 * the CallContext inherited from BaseController, to the injected IEmailTemplateTransaction and
 * returns that call's HttpResponseMessage unchanged. The class-level ValidateRights filter applies
 * to every action, while ValidateModel and Audit are attached only to some.
 */
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.EmailTemplates;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Common.Helpers;
using BRARENEX.Workflow.Apis.Models.MailSetting;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Email Template API Controller
    /// </summary>
    [RoutePrefix("panel-email-conf/email-templates")]
    [ValidateRights]
    public class EmailTemplatesController : BaseController
    {
        private readonly IEmailTemplateTransaction _emailTemplateTransaction;
        private readonly IUserPermissionsTransaction _userPermissionsTrans;

        /// <summary>
        /// Both dependencies arrive through the constructor and are kept in readonly fields.
        /// </summary>
        public EmailTemplatesController(IEmailTemplateTransaction emailTemplateTransaction,
            IUserPermissionsTransaction userPermTransaction)
        {
            _emailTemplateTransaction = emailTemplateTransaction;
            _userPermissionsTrans = userPermTransaction;

          
        }

       
        /// <summary>
        /// Get Available Email Templates List
        /// </summary>
        /// <param name="searchDto"></param>
        [HttpGet]
        [ValidateModel]
        [Route("")]
        public HttpResponseMessage GetAllEmailTemplates([FromUri] EmailTemplateSearchDto searchDto)
        {
            return _emailTemplateTransaction.GetAllEmailTemplates(CallContext);
        }

        /// <summary>
        /// Because of the int:min(1) constraint, a non-numeric id or an id below 1, such as
        /// /email-templates/0, does not match this route, so the transaction never receives such
        /// values. The Audit filter is given the route parameter name emailTemplateId.
        /// </summary>
        [HttpPut]
        [Audit("EmailTemplate", "UpdateEmailTemplate", "emailTemplateId", "")]
        [ValidateModel]
        [Route("{emailTemplateId:int:min(1)}")]
        public HttpResponseMessage UpdateEmailTemplate(int emailTemplateId, EmailTemplateDto input)
        {
            return _emailTemplateTransaction.UpdateEmailTemplate(emailTemplateId, input, CallContext);
        }

        /// <summary>
        /// Has no ValidateModel filter. Its only input is the id, which the route constraint
        /// already limits to integers of 1 or more.
        /// </summary>
        [HttpDelete]
        [Audit("EmailTemplate", "DeleteEmailTemplate", "emailTemplateId", "")]
        [Route("{emailTemplateId:int:min(1)}")]
        public HttpResponseMessage DeleteEmailTemplate(int emailTemplateId)
        {
            return _emailTemplateTransaction.DeleteEmailTemplate(emailTemplateId, CallContext);
        }


        /// <summary>
        /// GetEmailTemplatesSettings
        /// </summary>
        /// <returns></returns>
        [Route("settings")]
        [HttpGet]
        public HttpResponseMessage GetEmailTemplatesSettings()
        {
            return _emailTemplateTransaction.GetEmailTemplatesSettings(CallContext);
        }


        /// <summary>
        /// Shares the "settings" path with GetEmailTemplatesSettings, and the HTTP verb decides
        /// which action runs. Being a literal segment, it cannot collide with the numeric
        /// template-id routes.
        /// </summary>
        [HttpPost]
        [Route("settings")]
        [ValidateModel]
        public HttpResponseMessage SaveMailSettings(MailSettingsListDto input)
        {
            return _emailTemplateTransaction.SaveMailSettingList(input, CallContext);
        }

        /// <summary>
        /// Save Advance Email Template Settings For a API User
        /// </summary>
        /// <param name="input"></param>
        [HttpPost]
        [ValidateModel]
        [Route("advance-settings")]
        public HttpResponseMessage SaveAdvanceMailSettings(AdvanceMailSettingsDto input)
        {
            return _emailTemplateTransaction.SaveAdvanceMailSettings(input, CallContext);
        }


        /// <summary>
        /// Get Advance Email Template Settings For a API User
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        [Route("advance-settings/{templateName}")]
        [HttpGet]
        public HttpResponseMessage GetAdvanceMailSettings(string templateName)
        {
            // templateName is bound from the last path segment as a plain string. Unlike the id
            // routes, no constraint or model validation is applied to it.
            return _emailTemplateTransaction.GetAdvanceMailSettings(templateName, CallContext);
           
        }


        /// <summary>
        /// Save Mail Delivery Settings
        /// </summary>
        /// <param name="input"></param>
        [HttpPost]
        [Route("~/panel-email-conf/mail-deilvery-settings")]
        [ValidateModel]
        public HttpResponseMessage SaveMailDeliverySettings(MailDeliverySettingsDto input)
        {
            // The leading ~ in the route replaces the controller's RoutePrefix, so this endpoint
            // is served at panel-email-conf/mail-deilvery-settings rather than under
            // email-templates. The GET and test routes below use the same override.
            return _emailTemplateTransaction.SaveMailDeliverySettings(input, CallContext);
        }

        /// <summary>
        /// Load Mail Delivery Settings
        /// </summary>
        /// <returns></returns>
        [Route("~/panel-email-conf/mail-deilvery-settings")]
        [HttpGet]
        public HttpResponseMessage GetMailDeliverySettings()
        {
            return _emailTemplateTransaction.GetMailDeliverySettings(CallContext);
        }

        /// <summary>
        /// Send Mail For Test
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("~/panel-email-conf/mail-deilvery-settings/test")]
        [ValidateModel]
        public HttpResponseMessage SendMail(MailDeliverySettingsDto input)
        {
            // Accepts the same MailDeliverySettingsDto as the save action but passes it to
            // SendTestMail rather than SaveMailDeliverySettings.
            return _emailTemplateTransaction.SendTestMail(input, CallContext);
        }
    }
}
