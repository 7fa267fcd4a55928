/*
 * Holds a port number, a protocol string and a performance-monitoring flag, all freely settable.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public class CentralManager
    {
        public int Port {get;set;}
        public string Protocol { get; set; }
        public bool MonitorPerformance { get; set; }
    }
}
