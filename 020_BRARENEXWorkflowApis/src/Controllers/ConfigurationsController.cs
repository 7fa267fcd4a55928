/*
 * Exposes HTTP endpoints under "panel-conf" for reading and saving groups of configuration
 * settings (disk usage, bandwidth, password complexity, general, additional services and
 * authentication) and for managing host panel access entries. Each read action turns a
 * SectionQueryCategorie member into an int, asks the configurations transaction for that section's
 * DTO and wraps it in a JSON response, with metadata included by default. Each save action hands
 * the submitted configuration items to UpdateConfigurations and returns an empty JSON response.
 * Write actions are audited and model-validated through attributes, and host panel access changes
 * also run their own validation against the user permissions transaction before the update.
 */
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Helpers.Log;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Rights validation is declared on the class, so it applies to every action below as well as
    /// to any action-level filters.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("panel-conf")]
    public class ConfigurationsController : BaseController
    {
        /// <summary>
        /// Every action in this controller calls this transaction, for both reads and writes.
        /// </summary>
        private readonly IHcConfigurationsTransaction _hcConfigurationsTransaction;
        /// <summary>
        /// Used here only as a dependency for the Validate calls on host panel access input.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IDiskUsageTransaction _diskUsageTransaction;
        private readonly IBandWidthUsageTransaction _bandwidthUsageTransaction;
        private readonly IUserTransaction _userTransaction;

        /// <summary>
        /// All dependencies come in through the constructor, which only stores them in the readonly
        /// fields.
        /// </summary>
        public ConfigurationsController(IHcConfigurationsTransaction hcConfigurationsTransaction, IUserPermissionsTransaction userPermTransaction, IDiskUsageTransaction diskUsageTransaction, IBandWidthUsageTransaction bandWidthUsageTransaction, IUserTransaction userTransaction)
        {
            _hcConfigurationsTransaction = hcConfigurationsTransaction;
            _userPermTransaction = userPermTransaction;
            _diskUsageTransaction = diskUsageTransaction;
            _bandwidthUsageTransaction = bandWidthUsageTransaction;
            _userTransaction = userTransaction;
        }

        [HttpGet]
        [Route("disk-usage-settings")]
        public HttpResponseMessage GetDiskUseageSettings(bool metadata = true)
        {
            // The section is chosen by casting an enum member to int, so the transaction sees only
            // the numeric category.
            var diskUsageSettings = _hcConfigurationsTransaction.GetConfigurationsDto((int)SectionQueryCategorie.DiskUsage);

            return CreateJsonResponse(diskUsageSettings, metadata);
        }

        [HttpGet]
        [Route("bandwidth-usage-settings")]
        public HttpResponseMessage GetBandwidthUseageSettings(bool metadata = true)
        {
            var bandwidthUsageSettings = _hcConfigurationsTransaction.GetConfigurationsDto((int)SectionQueryCategorie.BandwidthUsage);

            return CreateJsonResponse(bandwidthUsageSettings, metadata);
        }

        [HttpPost]
        [Route("disk-usage-settings")]
        [Audit(UserActionCategories.DiskUsageSettings, UserActionTypes.SaveDiskUsageSettings, metadata:true)]
        [ValidateModel]
        public HttpResponseMessage SaveDiskUsageSettings(ConfigurationItemsInputDto settings)
        {
            // No section or category goes to UpdateConfigurations, so what gets written depends
            // only on the submitted items. The route and the audit action type are what tell the
            // bandwidth save apart from this one.
            _hcConfigurationsTransaction.UpdateConfigurations(settings.ConfigurationItems);
            return CreateJsonResponse();
        }

        [HttpPost]
        [Route("bandwidth-usage-settings")]
        [Audit(UserActionCategories.BandwidthUsageSettings, UserActionTypes.SaveBandwidthUsageSettings, metadata: true)]
        [ValidateModel]
        public HttpResponseMessage SaveBandwidthUsageSettings(ConfigurationItemsInputDto settings)
        {
            _hcConfigurationsTransaction.UpdateConfigurations(settings.ConfigurationItems);
            return CreateJsonResponse();
        }

        [HttpGet]
        [Route("password-complexity")]
        public HttpResponseMessage GetPasswordComplexity(bool metadata=true)
        {
            // Follows the same read pattern as disk and bandwidth usage, with the
            // PasswordComplexity category.
            var passwordComplexity = _hcConfigurationsTransaction.GetConfigurationsDto((int)SectionQueryCategorie.PasswordComplexity);

            return CreateJsonResponse(passwordComplexity, metadata);
        }


        /// <summary>
        /// Unlike the other save actions this one uses PUT, and it audits under the DisplaySettings
        /// category.
        /// </summary>
        [HttpPut]
        [Route("password-complexity")]
        [Audit(UserActionCategories.DisplaySettings, UserActionTypes.UpdatePasswordComplexity,metadata:true)]
        [ValidateModel]
        public HttpResponseMessage UpdatePasswordComplexity(ConfigurationItemsInputDto settings)
        {
            _hcConfigurationsTransaction.UpdateConfigurations(settings.ConfigurationItems);
            return CreateJsonResponse();
        }

        [HttpGet]
        [Route("general-settings")]
        public HttpResponseMessage GetGeneralSettings(bool metadata = true)
        {
            var generalSettings = _hcConfigurationsTransaction.GetConfigurationsDto((int)SectionQueryCategorie.GeneralSettings);
            return CreateJsonResponse(generalSettings, metadata);
        }

        [HttpPost]
        [Route("general-settings")]
        [ValidateModel]
        [Audit(UserActionCategories.GeneralSettings, UserActionTypes.SaveGeneralSettings,metadata:true)]
        public HttpResponseMessage SaveGeneralSettings(ConfigurationItemsInputDto settings)
        {
            _hcConfigurationsTransaction.UpdateConfigurations(settings.ConfigurationItems);
            return CreateJsonResponse();
        }

        [HttpGet]
        [Route("additional-services")]
        public HttpResponseMessage GetAdditionalServices(bool metadata = true)
        {
            // Same read pattern, with the AdditionalServices category selecting the section.
            var additionalServices = _hcConfigurationsTransaction.GetConfigurationsDto((int)SectionQueryCategorie.AdditionalServices);
            return CreateJsonResponse(additionalServices, metadata);
        }

        [HttpPost]
        [Route("additional-services")]
        [ValidateModel]
        [Audit(UserActionCategories.AdditionalServicesSettings, UserActionTypes.SaveAdditionalServices, metadata:true)]
        public HttpResponseMessage SaveAdditionalServices(ConfigurationItemsInputDto settings)
        {
            _hcConfigurationsTransaction.UpdateConfigurations(settings.ConfigurationItems);
            return CreateJsonResponse();
        }

        [HttpGet]
        [Route("host-panel-access")]
        public HttpResponseMessage HostPanelAccess()
        {
            // CreateJsonResponse gets only the data here, with no metadata flag, because this
            // action takes no metadata parameter.
            var hostPanelAccess = _hcConfigurationsTransaction.GetHostPanelAccesses();
            return CreateJsonResponse(hostPanelAccess);
        }

        [HttpPost]
        [Audit(UserActionCategories.Configurations, UserActionTypes.PermitHostPanelAccess, metadata:true)]
        [ValidateModel]
        [Route("host-panel-access")]
        public HttpResponseMessage PermitHostPanelAccess(HostPanelAccessListDto input)
        {
            // Runs in addition to the ValidateModel filter, passing ModelState, a validation
            // category code and the permissions transaction. It is called before
            // UpdateHostPanelAccesses so the checks happen ahead of any write.
            input.Validate(ModelState, (int)ValidationSectionQueryCategorie.PostHostPanelAccess, _userPermTransaction);
            _hcConfigurationsTransaction.UpdateHostPanelAccesses(input);
            return CreateJsonResponse();
        }

        /// <summary>
        /// DELETE reads its DTO from the body through FromBody. No ValidateModel filter is applied,
        /// and the audit entry is tied to the "hostPanelAccessId" value rather than to a metadata
        /// flag.
        /// </summary>
        [HttpDelete]
        [Audit(UserActionCategories.Configurations, UserActionTypes.DeleteHostPanelAccess, "hostPanelAccessId")]
        [Route("host-panel-access")]
        public HttpResponseMessage DeleteHostPanelAccess([FromBody] HostPanelAccessDeleteDto input)
        {
            input.Validate(ModelState, (int)ValidationSectionQueryCategorie.DeleteHostPanelAccess, _userPermTransaction);
            // Only the id is passed on for deletion, after the same style of validation as the
            // permit action, using the delete category.
            _hcConfigurationsTransaction.DeleteHostPanelAccess(input.HostPanelAccessId);
            return CreateJsonResponse();
        }

        [HttpGet]
        [Route("auth-setting-types")]
        public HttpResponseMessage GetAuthSettingTypes()
        {
            // Returns the list of auth setting types with no metadata flag.
            var authSettingTypes = _hcConfigurationsTransaction.GetAuthSettingTypes();
            return CreateJsonResponse(authSettingTypes);
        }

        [HttpGet]
        [Route("auth-settings")]
        public HttpResponseMessage GetAuthSettings([FromUri]string sectionName,bool metadata = true)
        {
            // Auth settings take two steps: first the section name from the query string is
            // resolved to a setting type, then that type is used as the configurations query.
            var authSettingType = _hcConfigurationsTransaction.GetAuthSettingTypeBySectionName(sectionName);
            // Unlike the other reads, the metadata flag goes to the transaction as well as to
            // CreateJsonResponse.
            var authSetting = _hcConfigurationsTransaction.GetConfigurationsDto(authSettingType, metadata);
            return CreateJsonResponse(authSetting, metadata);
        }

        [HttpPost]
        [Route("auth-settings")]
        [ValidateModel]
        [Audit(UserActionCategories.AuthSettings, UserActionTypes.SaveAuthSettings, metadata:true)]
        public HttpResponseMessage SaveAuthSettings(ConfigurationItemsInputDto settings, [FromUri]string authType)
        {
            // Saves through the same item update as the other sections, so the items decide which
            // settings change.
            _hcConfigurationsTransaction.UpdateConfigurations(settings.ConfigurationItems);
            return CreateJsonResponse();
        }
        
        [HttpPost]
        [Route("verify-auth-settings")]
        [ValidateModel]
        [Audit(UserActionCategories.AuthSettings, UserActionTypes.VerifyAuthSettings,metadata:true)]

        public HttpResponseMessage VerifyAuthSettings(VerifyAuthSettingsDto settings)
        {
            // The current user name is read first because the verification call needs it.
            var userName = GetCurrentUserName();
            // This validation takes the configurations transaction rather than ModelState, and it
            // runs before VerifyAuthSettings is called.
            settings.Validate(_hcConfigurationsTransaction);
            //We do not save this configuration.
            var verifyAuthSettingsResult = _hcConfigurationsTransaction.VerifyAuthSettings(settings, userName);
            // The response carries the verification result itself rather than an empty body.
            return CreateJsonResponse(verifyAuthSettingsResult);
        }
    }
}
