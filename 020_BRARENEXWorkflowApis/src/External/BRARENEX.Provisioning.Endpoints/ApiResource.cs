using System.Collections.Generic;

namespace BRARENEX.Provisioning.Endpoints
{
    public partial class ApiResource
    {
        public static string UserExistmsg { get; set; }
        public static object Mail { get; set; }
        public static List<int> ApplicationIds { get; set; }
        public static List<int> MailDomainIds { get; set; }
        public static List<int> WebsiteIds { get; set; }
    }
}
