/*
 * Holds SetMaintenance's request. All five values go to the service unchanged, with from and to
 * still as text.
 */
using System.Web;
using System.Linq;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class SetMaintenanceProperties
    {
        public string from { get; set; }
        public string to { get; set; }
        public int[] nodes { get; set; }
        public string summary { get; set; }
        public string description { get; set; }
    }
}
