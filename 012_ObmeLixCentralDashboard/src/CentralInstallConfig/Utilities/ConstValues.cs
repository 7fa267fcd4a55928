/*
 * Holds the process exit code used for rejected command-line arguments.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class ConstValues
    {
        public const int RET_INVALID_ARGUMENTS = -1;
    }
}
