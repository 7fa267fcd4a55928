/*
 * Holds the user name and domain that ServerConfig.Load fills in.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public class User
    {

        public string Name { get; set; }
        public string Domain { get; set; }
    }
}
