/*
 * Lists log levels with implicit values DEBUG 0, INFO 1, WARNING 2, ERROR 3.
 */
using ObmeLix.CentralDashboard.CentralInstallConfig;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public enum LogLevel { DEBUG, INFO, WARNING, ERROR };
}
