/*
 * Exposes HTTP endpoints under the "billing" prefix for an entity's billing settings: the main
 * billing config, on/off switches for billing, tax and gateways, currency settings and favourites,
 * tax rules, recurring durations and per-item recurring durations. Each action reads the caller's
 * entity, user and login ids from LoggedInUser, hands them with the request data to one of the
 * injected transaction objects, and wraps the result in an HttpResponseMessage. The class-level
 * ValidateRights filter runs for every action, while ValidateModel, Audit and AllowDefaulter are
 * added per action. Several config actions write in two steps, first the billing config and then
 * the entity's default currency config, so they must stay in that order.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

using BRARENEX.Core.Constants;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.BillingConfig;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Common.Helpers;
using System.Web;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Common.Constants;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// BillingConfig Controller.
    /// </summary>
    [BRARENEX.Workflow.Apis.Attributes.Filters.ValidateRights]
    [RoutePrefix("billing")]
    public class BillingConfigController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;
        private readonly IUserTransaction _userTransaction;

        /// <summary>
        /// Backs the tax-rules routes; the update, get, list and delete calls all go through it.
        /// </summary>
        private readonly ITaxRuleTransaction _taxruleTransaction;
        /// <summary>
        /// Central billing config store; the config and status actions call it before the currency
        /// step.
        /// </summary>
        private readonly IBillingConfigTransaction _billingconfigTransaction;
        /// <summary>
        /// Holds currency data and the entity's default currency config, which several billing
        /// actions update after saving the main config.
        /// </summary>
        private readonly ICurrencyTransaction _currencyTransaction;
        /// <summary>
        /// Handles the entity-wide recurring-durations routes.
        /// </summary>
        private readonly IRecurringDurationsTransaction _recurringDurationsTransaction;
        /// <summary>
        /// Reads recurring durations attached to a single source item.
        /// </summary>
        private readonly IItemRecurringDurationsTransaction _itemRecurringDurationsTransaction;
        private readonly IInvoiceTransaction _invoiceTransaction;

        /// <summary>
        /// Web API's dependency resolver supplies every transaction object; each is kept in a
        /// readonly field for the controller's lifetime.
        /// </summary>
        public BillingConfigController(IBillingConfigTransaction billingConfigTransaction, ITaxRuleTransaction taxRuleTransaction,
            ICurrencyTransaction currencyTransaction, IUserTransaction userTransaction,
            IUserPermissionsTransaction userPermissionsTransaction,
            IRecurringDurationsTransaction recurringDurationsTransaction, IItemRecurringDurationsTransaction itemRecurringDurationsTransaction,
             IInvoiceTransaction invoiceTransaction
            )
        {
            _billingconfigTransaction = billingConfigTransaction;
            _taxruleTransaction = taxRuleTransaction;
            _currencyTransaction = currencyTransaction;
            _userTransaction = userTransaction;
            _userPermissionsTransaction = userPermissionsTransaction;
            _recurringDurationsTransaction = recurringDurationsTransaction;
            _itemRecurringDurationsTransaction = itemRecurringDurationsTransaction;
            _invoiceTransaction = invoiceTransaction;
        }

        #region Config Management

        /// <summary>
        /// Add / Update Billing config for current user entity.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "AddOrUpdateBillingConfig")]
        [Route("billing-config")]
        [HttpPost]
        public HttpResponseMessage AddOrUpdateBillingConfig([FromBody] BillingConfigDto input)
        {
            // Saves all config fields in one call and returns the config id that the date-format
            // step needs. DefaultNotificationChannel is turned into an int with GetHashCode; for
            // an int-backed enum that is its numeric value.
            var configId = _billingconfigTransaction.AddOrUpdateBillingConfigDetails(input.BillingConfigId, input.EntityId,input.Email, input.SmtpHost, input.SecurityType,
                input.SMTPPort, input.SmtpPassword, input.POP3EmailServerAddress, input.IMAPEmailServerAddress,
                input.TimeZone, input.DefaultLanguage, input.DefaultNotificationChannel.GetHashCode(), input.BillingStatus,
                input.TaxStatus, input.CurrencyId, input.SystemEmail, input.GatewayStatus,input.MarkAsPaid,
                input.PreventClientAccess, input.EnableTax, input.Address, input.Apartment, input.IsEnabledAutoReminders, input.ManualPaymentType);

            // Must run after the save, because it attaches the chosen invoice date formats to
            // configId. Its return value, not configId, decides the response below.
            var output = _billingconfigTransaction.SetupDefaultInvoiceDateFormats(configId, input.DateFormatIds, input.ApiLoginId);
            // The currency config is keyed by the logged-in user's entity, falling back to 1 when
            // it has none, rather than by input.EntityId. BillingStatus is sent as 1 or 0. This
            // runs whatever the date-format step returned.
            _currencyTransaction.UpdateDefaultCurrencyConfig(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1,
                input.CurrencyId, input.BillingStatus ? 1 : 0, input.ApiLoginId);

            // A positive output gives 202 Accepted with billingConfigId set to that output; zero
            // or a negative value gives 400 with a fixed message. The currency update above has
            // already happened either way.
            return output > 0 ? Request.CreateResponse(HttpStatusCode.Accepted,
                new { billingConfigId = output }) : Request.CreateErrorResponse(HttpStatusCode.BadRequest, new HttpError("Unable to update billing config,please try after some time"));
        }


        /// <summary>
        /// Updates billing config for current user entity
        /// </summary>
        /// <param name="billingconfigId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "UpdateBillingConfig", "input.BillingConfigId")]
        [Route("billing-config/{billingconfigId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateBillingConfig(int billingconfigId, [FromBody] BillingConfigDto input)
        {
            // The route's billingconfigId is not passed on. The id that gets saved comes from
            // input.BillingConfigId, the same field the Audit attribute reads.
            var configId = _billingconfigTransaction.AddOrUpdateBillingConfigDetails(input.BillingConfigId, input.EntityId,input.Email, input.SmtpHost, input.SecurityType,
                input.SMTPPort, input.SmtpPassword, input.POP3EmailServerAddress, input.IMAPEmailServerAddress,
                input.TimeZone, input.DefaultLanguage, input.DefaultNotificationChannel.GetHashCode(), input.BillingStatus,
                input.TaxStatus, input.CurrencyId, input.SystemEmail, input.GatewayStatus,input.MarkAsPaid,
                input.PreventClientAccess, input.EnableTax, input.Address, input.Apartment, input.IsEnabledAutoReminders, input.ManualPaymentType);

            // Runs the same date-format and currency steps as the POST action, in the same order.
            var output = _billingconfigTransaction.SetupDefaultInvoiceDateFormats(configId, input.DateFormatIds, input.ApiLoginId);
            _currencyTransaction.UpdateDefaultCurrencyConfig(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1,
                input.CurrencyId, input.BillingStatus ? 1 : 0, input.ApiLoginId);

            // Unlike the POST action, success depends on configId from the save step, and the body
            // is a plain ApiSuccessResponse with no id.
            return configId > 0 ? Request.CreateResponse(HttpStatusCode.Accepted, new ApiSuccessResponse()) : Request.CreateErrorResponse(HttpStatusCode.BadRequest, new HttpError("Unable to update billing config,Please try after some time"));
        }

        /// <summary>
        /// Retrieves the entity's billing config.
        /// </summary>
        /// <returns></returns>
        [Route("billing-config", Name = "GetBillignConfig")]
        [AllowDefaulter]
        [HttpGet]
        public HttpResponseMessage GetBillignConfig(bool ownerBilling = false)
        {
            // With ownerBilling=true, the config is looked up for the caller's own UserId.
            // Otherwise it uses ConditionalApiUserId, which may be null. The caller's UserId is
            // also passed separately as the third argument.
            int? selectedUserId = ownerBilling ? LoggedInUser.UserId : LoggedInUser.ConditionalApiUserId;
            var billingConfigDto = this._billingconfigTransaction.GetBillignConfig(LoggedInUser.EntityId, selectedUserId, LoggedInUser.UserId);
            return Request.CreateResponse(HttpStatusCode.OK, billingConfigDto);
        }

        /// <summary>
        /// Retrieves the user's billing settings.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "GetUserBillingSettings", "userId")]
        [AllowDefaulter]
        [HttpGet]
        [Route("billing-settings/{userId:int:min(1)}")]
        public HttpResponseMessage GetUserBillingSettings(int userId)
        {
            // The requested userId is combined with the caller's entity and user ids for the
            // lookup.
            var userBilling = _billingconfigTransaction.GetUserBillingSettings(userId, LoggedInUser.EntityId, LoggedInUser.UserId);
            // Logo is overwritten with the caller's company logo URL after the lookup, so the
            // response always carries the logged-in user's logo, whichever userId was asked for.
            userBilling.Logo = LoggedInUser.CompanyLogoUrl;
            return Request.CreateResponse(HttpStatusCode.OK, userBilling);
        }
        #endregion

        /// <summary>
        /// This method sets the billing status ON/OFF.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "SetBillingStatus")]
        [Route("billing-config/billing-status/{status}")]
        [HttpPost]
        public HttpResponseMessage SetBillingStatus(string status)
        {
            // The match is exact and case-sensitive. Only "ON" turns billing on; "on", "OFF" or
            // any other text turns it off.
            var isStatus = status == "ON" ? true : false;
            // The returned dto supplies the CurrencyId for the currency step that follows.
            var configdto = _billingconfigTransaction.AddOrUpdateBillingStatus(LoggedInUser.EntityId, isStatus);
            // The login id is ConditionalApiLoginId when it has a value, otherwise ApiLoginId. The
            // billing switch is passed as 1 or 0, just as in the config actions.
            _currencyTransaction.UpdateDefaultCurrencyConfig(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1,
                        configdto.CurrencyId, isStatus == true ? 1 : 0, LoggedInUser.ConditionalApiLoginId.HasValue ? LoggedInUser.ConditionalApiLoginId.Value : LoggedInUser.ApiLoginId);
            return Request.CreateResponse(HttpStatusCode.OK, new { status = isStatus });
        }


        /// <summary>
        /// This method sets the tax status ON/OFF.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "SetTaxStatus")]
        [Route("billing-config/tax-status/{status}")]
        [HttpPost]
        public HttpResponseMessage SetTaxStatus(string status)
        {
            // Same exact "ON" match as SetBillingStatus. There is no currency step here; only the
            // tax flag is written.
            var isStatus = status == "ON" ? true : false;
            _billingconfigTransaction.AddOrUpdateTaxStatus(LoggedInUser.EntityId, isStatus);
            // The response echoes the parsed boolean, not a value read back from storage.
            return Request.CreateResponse(HttpStatusCode.OK, new { status = isStatus });
        }

        /// <summary>
        /// This method sets the entity's Online Payment Status.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "SetGatewaysStatus")]
        [Route("billing-config/gateway-status/{status}")]
        [HttpPost]
        public HttpResponseMessage SetGatewaysStatus(string status)
        {
            // Same "ON" parsing; only the gateway flag is written for the caller's entity.
            var isStatus = status == "ON" ? true : false;
            _billingconfigTransaction.AddOrUpdateGatewayStatus(LoggedInUser.EntityId, isStatus);
            return Request.CreateResponse(HttpStatusCode.OK, new { status = isStatus });
        }

        #region Currency Management

        /// <summary>
        /// Retrieve the currency configuration.
        /// </summary>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "GetCurrencyConfig")]
        [AllowDefaulter]
        [HttpGet]
        [Route("billing-config/currency-config")]
        public HttpResponseMessage GetCurrencyConfig()
        {
            // Uses entity 1 when the logged-in user has no EntityId, the same fallback as the
            // other currency calls.
            var currencyConfig = _currencyTransaction.GetCurrencyConfig(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1);
            return Request.CreateResponse(HttpStatusCode.OK, currencyConfig);
        }

        /// <summary>
        /// Updates the entity's default currency config.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("billingConfig", "UpdateCurrencyConfig")]
        [Route("billing-config/currency-config")]
        [HttpPost]
        public HttpResponseMessage UpdateCurrencyConfig([FromBody] CurrencyConfigDto input)
        {
            // The status argument is always 1 here, whatever the entity's billing status is; only
            // the currency id and login id come from the body.
            _currencyTransaction.UpdateDefaultCurrencyConfig(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1, input.CurrencyId, 1, input.ApiLoginId);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        #endregion

        #region TaxRule Management

        /// <summary>
        /// Adds tax rule.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("TaxRules", "AddTaxRule", "", "input.TaxRuleName")]
        [Route("tax-rules")]
        [HttpPost]
        public HttpResponseMessage AddTaxRule([FromBody] TaxRuleDto input)
        {

            // Sends the caller's host address to XDebugHelper.XDebug when the request has an
            // MS_HttpContext property, which is the case when hosted under ASP.NET. Otherwise the
            // message ends with an empty value.
            XDebugHelper.XDebug(
                "Hosted IPAddress " + (Request.Properties.TryGetValue("MS_HttpContext", out var httpContext) ? ((HttpContextWrapper)httpContext).Request.UserHostAddress : null));
            // Tax1Values comes before Tax1Checked in this call. UpdateTaxRule takes both Checked
            // flags first, so keep each call's argument order matched to its own signature. The
            // enum fields are turned into ints with GetHashCode.
            var taxRuleDto = _taxruleTransaction.AddTaxRule(LoggedInUser.EntityId, input.TaxRuleName, input.Tax1Values, input.Tax1Checked, input.Tax2Values,
                input.Tax2Checked, input.ShowTax1OnInvoice, input.TaxBalanceType.GetHashCode(), input.EnableForDefaultItems,
                input.TaxApplicability.GetHashCode(), input.IsDefault, input.ApiLoginId);
            // Returns 201 with the created rule in the body and no Location header.
            return Request.CreateResponse(HttpStatusCode.Created, taxRuleDto);
        }

        /// <summary>
        /// Updates tax rule.
        /// </summary>
        /// <param name="taxRuleId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("TaxRules", "UpdateTaxRule", "TaxRuleId")]
        [Route("tax-rules/{taxRuleId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateTaxRule(int taxRuleId, [FromBody] TaxRuleDto input)
        {
            // Only the route's taxRuleId identifies the rule; no entity id is passed, and the
            // response does not depend on what the call returns.
            _taxruleTransaction.UpdateTaxRule(taxRuleId, input.TaxRuleName, input.Tax1Checked, input.Tax2Checked, input.Tax1Values,
                input.Tax2Values, input.ShowTax1OnInvoice, input.TaxBalanceType.GetHashCode(), input.EnableForDefaultItems,
                input.TaxApplicability.GetHashCode(), input.IsDefault, input.ApiLoginId);
            return Request.CreateResponse(HttpStatusCode.OK, new ApiSuccessResponse());
        }


        /// <summary>
        /// Retrieves tax rule details.
        /// </summary>
        /// <param name="taxRuleId"></param>
        /// <returns></returns>
        [Route("tax-rules/{taxRuleId:int:min(1)}", Name = "GetTaxRuleDetails")]
        [HttpGet]
        public HttpResponseMessage GetTaxRuleDetails(int taxRuleId)
        {
            // The entity and user ids are passed alongside the rule id.
            var taxRuleDetails = _taxruleTransaction.GetTaxRuleDetails(taxRuleId, LoggedInUser.EntityId, LoggedInUser.UserId);
            return Request.CreateResponse(HttpStatusCode.OK, taxRuleDetails);
        }


        /// <summary>
        /// Retrieves all tax rules
        /// </summary>
        /// <returns></returns>
        [Route("tax-rules")]
        [ValidateModel]
        [AllowDefaulter]
        [HttpGet]
        public HttpResponseMessage GetAllTaxRules(bool ownerTaxRules = false)
        {
            // Chooses the user the same way as GetBillignConfig: the caller's own UserId when
            // ownerTaxRules is true, otherwise ConditionalApiUserId.
            int? selectedUserId = ownerTaxRules ? LoggedInUser.UserId : LoggedInUser.ConditionalApiUserId;
            // Here the entity fallback to 1 is written with ??; it behaves the same as the
            // HasValue checks elsewhere.
            var taxrule = _taxruleTransaction.GetAllTaxRules(LoggedInUser.EntityId ?? 1, selectedUserId, LoggedInUser.UserId);
            // One transaction result is split into two response properties, the rule list and the
            // tax config status.
            return Request.CreateResponse(HttpStatusCode.OK, new { taxRules = taxrule.TaxRuleDtos, configStatus = taxrule.StatusDto });
        }

        /// <summary>
        /// Deletes tax rule.
        /// </summary>
        /// <param name="taxRuleId"></param>
        /// <returns></returns>
        [Route("tax-rules/{taxRuleId:int:min(1)}")]
        [HttpDelete]
        [Audit("TaxRules", "DeleteTaxRule", "taxRuleId")]
        public HttpResponseMessage DeleteTaxRule(int taxRuleId)
        {
            // Deletes by id alone and returns 200 with an empty body unless the call throws.
            _taxruleTransaction.DeleteTaxRule(taxRuleId);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        #endregion

        #region Currency Mangement

        /// <summary>
        /// Retrieves currency details.
        /// </summary>
        /// <param name="currencyId"></param>
        /// <returns></returns>
        [Route("currencies/{currencyId:int:min(1)}", Name = "GetCurrencyDetails")]
        [AllowDefaulter]
        [HttpGet]
        public HttpResponseMessage GetCurrencyDetails(int currencyId)
        {
            // The transaction result is copied onto a new CurrencyDto with InjectFrom using
            // CoreInjection before it is returned.
            var currency = _currencyTransaction.GetCurrencyDetails(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1, currencyId);
            return Request.CreateResponse(HttpStatusCode.OK, new CurrencyDto().InjectFrom<CoreInjection>(currency));
        }

        /// <summary>
        /// Retrieve currencies.
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [Route("currencies")]
        [AllowDefaulter]
        [HttpGet]
        public HttpResponseMessage GetCurrencies([FromUri] CurrencySearchDto searchDto)
        {
            // When no query string is sent, the bound searchDto can be null, so a default instance
            // is used and its default IsFavourite value drives the filter.
            searchDto = searchDto ?? new CurrencySearchDto();
            var currencies = _currencyTransaction.GetCurrencies(LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1, searchDto.IsFavourite);
            // The transaction returns a pair: Item1 is the currency list and Item2 is the currency
            // config, each sent under its own property name.
            return Request.CreateResponse(HttpStatusCode.OK, new { currencyDtos = currencies.Item1, CurrencyConfigDto = currencies.Item2 });
        }

        /// <summary>
        /// Add/Remove to currency to favorite list.
        /// </summary>
        /// <param name="currencyId"></param>
        /// <param name="currencyDto"></param>
        /// <returns></returns>
        [Route("currencies/{currencyId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateCurrency(int currencyId, [FromBody] CurrencyDto currencyDto)
        {
            // Only IsFavourite is read from the body; every other CurrencyDto field is ignored.
            // The currency id comes from the route.
            _currencyTransaction.UpdateCurrencyFavoriteState(currencyId, currencyDto.IsFavourite,
                LoggedInUser.EntityId.HasValue ? LoggedInUser.EntityId.Value : 1);
            return Request.CreateResponse(HttpStatusCode.OK, new ApiSuccessResponse());
        }
        #endregion

        #region Recurring durations

        /// <summary>
        /// Get Recurring durations
        /// </summary>
        /// <param name="recurringType"></param>
        /// <returns></returns>
        [Route("recurring-durations/{recurringType}")]
        [HttpGet]
        public HttpResponseMessage GetRecurringDurationList(string recurringType)
        {
            // recurringType is passed through as the raw route text; no check is done here.
            var recurringDurations = _recurringDurationsTransaction.GetRecurringDurationList(recurringType, LoggedInUser.EntityId, LoggedInUser.UserId);
            return Request.CreateResponse(HttpStatusCode.OK, new { items = recurringDurations });
        }

        /// <summary>
        /// Add recurring
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("recurring-durations")]
        [ValidateModel]
        [HttpPost]
        [Audit("RecurringDurations", "AddRecurring", "", "input.DisplayName")]
        public HttpResponseMessage AddRecurring([FromBody] RecurringDurationDto input)
        {
            // The request model is copied into a RecurringDurationEntityDto with InjectFrom. The
            // login id comes from LoggedInUser, not from the body.
            var recurringDuration = this._recurringDurationsTransaction.AddRecurringDuration(new RecurringDurationEntityDto().InjectFrom<CoreInjection>(input) as RecurringDurationEntityDto, LoggedInUser.EntityId, LoggedInUser.ApiLoginId);
            return Request.CreateResponse(HttpStatusCode.Created, recurringDuration);
        }

        /// <summary>
        /// Update recurring
        /// </summary>
        /// <param name="recurringDurationId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("RecurringDurations", "UpdateRecurring", "RecurringDurationId")]
        [Route("recurring-durations/{recurringDurationId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateRecurring(int recurringDurationId, [FromBody]RecurringDurationDto input)
        {
            // Both the route id and input.RecurringDurationId are passed, so the transaction
            // receives both values as they are.
            var recurringDuration = this._recurringDurationsTransaction.UpdateRecurringDuration(recurringDurationId, input.RecurringDurationId, input.DisplayName, input.Duration, input.IsEditable, input.IsEnabled, LoggedInUser.EntityId, LoggedInUser.ApiLoginId);
            return Request.CreateResponse(HttpStatusCode.OK, recurringDuration);
        }

        /// <summary>
        /// Get Recurring Details
        /// </summary>
        /// <param name="recurringDurationId"></param>
        /// <returns></returns>
        [Route("recurring-durations/{recurringDurationId:int:min(1)}", Name = "GetRecurringDurationDetails")]
        [HttpGet]
        public HttpResponseMessage GetRecurringDurationDetails(int recurringDurationId)
        {
            // Looked up by id together with the caller's entity and user ids.
            var recurringDurations = _recurringDurationsTransaction.GetRecurringDurationDetails(recurringDurationId, LoggedInUser.EntityId, LoggedInUser.UserId);
            return Request.CreateResponse(HttpStatusCode.OK, recurringDurations);
        }

        /// <summary>
        /// Delete Recurring
        /// </summary>
        /// <param name="recurringDurationId"></param>
        /// <returns></returns>
        [Route("recurring-durations/{recurringDurationId:int:min(1)}")]
        [Audit("RecurringDurations", "DeleteRecurring", "recurringDurationId")]
        [HttpDelete]
        public HttpResponseMessage DeleteRecurring(int recurringDurationId)
        {
            // The response is ApiSuccessResponse whatever DeleteRecurring returns; only an
            // exception changes the outcome.
            var result = this._recurringDurationsTransaction.DeleteRecurring(recurringDurationId, LoggedInUser.EntityId, LoggedInUser.ApiLoginId);
            return Request.CreateResponse(HttpStatusCode.OK, new ApiSuccessResponse());
        }
        #endregion
        #region Item Recurring Durations
        /// <summary>
        /// Get Item Recurring Durations
        /// </summary>
        /// <param name="sourceItemId"></param>
        /// <param name="sourceItemType"></param>
        /// <returns></returns>
        [Route("item-recurring-durations/{sourceItemId:int:min(1)}/type-name/{sourceItemType}")]
        [AllowDefaulter]
        [HttpGet]
        public HttpResponseMessage GetItemRecurringDurations(int sourceItemId, string sourceItemType)
        {
            // sourceItemType is the raw route text. The id must be at least 1 for the route to
            // match.
            var recurringDurations = _itemRecurringDurationsTransaction.GetItemRecurringDurations(sourceItemId, sourceItemType, LoggedInUser.EntityId, LoggedInUser.UserId);
            return Request.CreateResponse(HttpStatusCode.OK, new { items = recurringDurations });
        }
        #endregion
    }
}
