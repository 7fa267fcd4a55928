/*
 * Reads and saves per-user configuration items for two groups under the settings prefix: display
 * settings and the virtualization web console settings. Each read asks the configurations
 * transaction for one user's items in one group. Each write turns the posted items into database
 * rows, saves them through the same transaction, and maps the saved rows to result DTOs for the
 * response.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using HC.Common;
using BRARENEX.Workflow.Apis.Attributes.Controllers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Permissions;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Linq;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///<summary>
    ///To Provide Display Settings And Vm Web Console Endpoints.
    ///</summary>
    [ValidateRights]
    [RoutePrefix("settings")]
    public class DisplaySettingsController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        /// <summary>
        /// Serves both setting groups. The group is chosen per call by passing a Config value, so
        /// one transaction handles display and web console settings alike.
        /// </summary>
        private readonly IHcConfigurationsTransaction _hcConfigurationsTransaction;
        public DisplaySettingsController(IHcConfigurationsTransaction hcConfigurationsTransaction,
            IUserPermissionsTransaction userPermTransaction)
        {
            _hcConfigurationsTransaction = hcConfigurationsTransaction;
            _userPermTransaction = userPermTransaction;

        }
        ///<summary>
        /// Gets Display Settings.
        ///</summary>
        ///<returns></returns>
        [Route("display-settings")]
        [HttpGet]
        public HttpResponseMessage GetDisplaySettings()
        {
            // The user id comes from WhoAreYou(), falling back to the current user's id when that
            // returns null. UpdateDisplaySettings resolves the owner by the same rule.
            var resultList = _hcConfigurationsTransaction.GetConfigurationItemsByUserId(WhoAreYou() ?? Current.UserDetails.UserId, Config.DisplaySetting);

            return Negotiate(HttpStatusCode.OK, resultList);
        }

        ///<summary>
        /// Updates Display Settings.
        ///</summary>
        ///<param name="settings">Mandatory.The Input To Update Display Settings</param>
        ///<returns></returns>
        [Route("display-settings")]
        [ValidateModel]
        [Audit("DisplaySettings", "UpdateDisplaySettings", "", "")]
        [HttpPut]
        public HttpResponseMessage UpdateDisplaySettings(ConfigurationItemsInputDto settings)
        {
            // Each posted item becomes one row. An item without a ConfigurationSettingId gets Id
            // 0, and every row is stamped with the resolved user id.
            var resultList = settings.ConfigurationItems.Select(configurationItem => new ConfigurationItemsDb { Value = configurationItem.Value, ConfigurationId = configurationItem.ConfigurationId, Id = configurationItem.ConfigurationSettingId ?? 0, UserId = WhoAreYou() ?? Current.UserDetails.UserId }).ToList();
            var userId = WhoAreYou() ?? Current.UserDetails.UserId;
            // Saves within the DisplaySetting group for the resolved user. The response is built
            // from the rows this call returns, not from the posted input.
            var output = _hcConfigurationsTransaction.UpdateConfigurationItems(resultList, Config.DisplaySetting, userId);
            // AutoMapper maps each saved row to a ConfigurationItemsResultDto, so callers see the
            // result DTO shape rather than the database rows.
            var refinedResult = output.Select(Mapper.Map<ConfigurationItemsResultDto>).ToList();
            return Negotiate(HttpStatusCode.OK, refinedResult);
        }
        [Route("virtulization-web-console")]
        [HttpGet]
        public HttpResponseMessage GetVmWebSetting()
        {
            // Unlike the display-settings read, this route always uses the current user's id and
            // never consults WhoAreYou().
            var userId = Current.UserDetails.UserId;
            var result = _hcConfigurationsTransaction.GetConfigurationItemsByUserId(userId, Config.VirtulizationWebConsole);
            return Negotiate(HttpStatusCode.OK, result);
        }

        ///<summary>
        /// Updates Vm Web Console Settings.
        ///</summary>
        ///<param name="settings">Mandatory.The Input To Update Vm Web Console Settings</param>
        ///<returns></returns>
        [Route("virtulization-web-console")]
        [ValidateModel]
        [Audit("DisplaySettings", "UpdateVmWebSetting", "settings.UserId", "")]
        [HttpPost]
        public HttpResponseMessage UpdateVmWebSetting(ConfigurationItemsInputDto settings)
        {

            // Builds rows as UpdateDisplaySettings does, except every row belongs to the current
            // user. This update is a POST, while the display-settings update is a PUT.
            var resultList = settings.ConfigurationItems.Select(configurationItem => new ConfigurationItemsDb { Value = configurationItem.Value, ConfigurationId = configurationItem.ConfigurationId, Id = configurationItem.ConfigurationSettingId ?? 0, UserId = Current.UserDetails.UserId }).ToList();
            var output = _hcConfigurationsTransaction.UpdateConfigurationItems(resultList, Config.VirtulizationWebConsole, Current.UserDetails.UserId);
            var refinedResult = output.Select(Mapper.Map<ConfigurationItemsResultDto>).ToList();
            return Negotiate(HttpStatusCode.OK, refinedResult);
        }
    }
}
