/*
 * Declares install, uninstall, migrate, demote and upgrade operations as an interface visible only
 * inside this assembly.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces
{
    internal interface IInstallTool
    {
        void Install();
        void Install(bool silent);
        void Uninstall(bool showMsgLogIfDBDown, bool silent);
        void Migrate();
        void Demote();
        void Upgrade();
    }
}
