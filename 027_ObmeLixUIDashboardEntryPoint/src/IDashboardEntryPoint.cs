using System;

namespace ObmeLix.UI.Dashboard.IEntryPoint
{
    /// <summary>
    /// What a host (the native bridge, or the bridge of another dashboard through a second
    /// AppDomain) asks of the dashboard: create and release its window, open its dialogs, act on
    /// all portlets and reach the service it is connected to.
    /// </summary>
    public interface IDashboardEntryPoint
    {
        IntPtr CreateDashboard(IntPtr parent, int width, int height, string primary, string username);

        void Release();

        void OpenEmailScheduleConfigurationDialog();

        void OpenNodeTierConfigurationDialog(IntPtr owner, string primary, string username);

        void RefreshAllPortlets();

        void ResetAllPortletParametersToDefault();

        void ResetPortalToDefaultLayout();

        void SwitchToPrimaryServer(string primaryServer, string username);

        bool InitializeServiceManager(string primary, string username);

        string GetResource(string assemblyPath, string fullTypeName, string resourceKey);

        int CheckLicense(string primaryServer);

        bool CheckDatabase();
    }
}
