using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IHcConfigurationsTransaction
    {
        object GetConfigurationsDto(int arg0);
        object GetConfigurationsDto(object authSettingType, bool metadata);
        void UpdateConfigurations(object configurationItems);
        BRARENEX.Workflow.Apis.Models.Attachments.DeleteAutomationOutputDto GetConfigurationItemsByUserId(object arg0, object displaySetting);
        object GetHostPanelAccesses();
        List<object> UpdateConfigurationItems(object resultList, object displaySetting, object userId);
        void UpdateHostPanelAccesses(BRARENEX.Common.Helpers.Log.HostPanelAccessListDto input);
        void DeleteHostPanelAccess(object hostPanelAccessId);
        object GetAuthSettingTypes();
        object GetAuthSettingTypeBySectionName(string sectionName);
        object VerifyAuthSettings(BRARENEX.Common.Helpers.Log.VerifyAuthSettingsDto settings, object userName);
    }
}
