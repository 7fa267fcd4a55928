using System.Collections.Generic;
using BRARENEX.Common.Helpers.Log;
using BRARENEX.Workflow.Apis.Models.Permissions;
using BRARENEX.Workflow.Apis.Models.Shared;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IHcConfigurationsTransaction
    {
        /// <summary>The settings of a section (SectionQueryCategorie), with their descriptions when metadata is asked for.</summary>
        List<ConfigurationItemsResultDto> GetConfigurationsDto(int? section, bool metadata = false);
        void UpdateConfigurations(List<ConfigurationItemDto> configurationItems);
        List<ConfigurationItemsResultDto> GetConfigurationItemsByUserId(int userId, Config config);
        List<ConfigurationItemsDb> UpdateConfigurationItems(List<ConfigurationItemsDb> items, Config config, int userId);
        List<HostPanelAccessDto> GetHostPanelAccesses();
        void UpdateHostPanelAccesses(HostPanelAccessListDto input);
        void DeleteHostPanelAccess(int hostPanelAccessId);
        /// <summary>The sign-in settings sections by id and name.</summary>
        Dictionary<int, string> GetAuthSettingTypes();
        /// <summary>The id of a sign-in settings section, or null when there is none of that name.</summary>
        int? GetAuthSettingTypeBySectionName(string sectionName);
        /// <summary>Whether a sign-in with the settings works for the user; the failure when not.</summary>
        string VerifyAuthSettings(VerifyAuthSettingsDto settings, string userName);
    }
}
