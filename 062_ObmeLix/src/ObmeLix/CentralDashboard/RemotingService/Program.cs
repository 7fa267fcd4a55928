using System.ServiceProcess;

namespace ObmeLix.CentralDashboard.RemotingService
{
    internal static class Program
    {
        /// <summary>
        /// Runs the branch sync service under the name the installer gives it.
        /// </summary>
        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new BranchService { ServiceName = "CADashboardSync" } });
        }
    }
}
