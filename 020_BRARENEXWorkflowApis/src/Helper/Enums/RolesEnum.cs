/*
 * Builds space-separated lists of role names once, when RolesEnum is first used. WindowsRoles
 * includes HardwareVirtualization only if RolesList.WithKvm is "1" at that moment.
 */
namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    public class RolesEnum
    {
        public static string WindowsRoles;

        public static string LinuxRoles;

        static RolesEnum()
        {
            if (RolesList.WithKvm != null && RolesList.WithKvm == "1")
            {
                WindowsRoles = "Administrator Asset Superhero HardwareVirtualization Cpl";
            }
            else
            {
                WindowsRoles = "Administrator Asset Superhero Cpl";
            }
            LinuxRoles = "vps_admin vps_asset vps_superhero vps_cpl";
        }
    }
}
