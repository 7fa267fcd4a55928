using System.Linq;
using System.Text.RegularExpressions;

namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Roles a server can carry, by their stored ids.
    /// </summary>
    public enum ServerRoles
    {
        MailVirtual = 14
    }

    public static class ServerRolesExtensions
    {
        /// <summary>The role's name in words ("MailVirtual" gives "Mail Virtual").</summary>
        public static string ToStringHumanFriendly(this ServerRoles role) => Regex.Replace(role.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
    }
}
