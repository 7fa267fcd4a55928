/*
 * Builds refusal texts by putting ids, names and enum member names into fixed sentences. The
 * constants serve as titles.
 */
namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Titles and texts of the mail domain actions' refusals.
    /// </summary>
    public static class Message
    {
        public const string MailDomain = "Mail domain";
        public const string Application = "Application";
        public const string Website = "Website";

        public static string GetPermissionDenied(int userId, Permissions permission) =>
            $"User {userId} does not have the {permission} permission.";

        public static string NoRoleExists(string role) => $"No server has the {role} role.";

        /// <summary>
        /// Available 2 and requested 5 give "The server has room for 2 more, 5 were asked for."
        /// </summary>
        public static string InsufficientServerCapacity(int available, int requested) =>
            $"The server has room for {available} more, {requested} were asked for.";

        public static string NotExist(Entities entity, int id) => $"No {entity} with id {id} exists.";

        /// <summary>
        /// The overload by name uses the enum's name, so DNSZone with a zone name gives "No DNSZone
        /// for … exists."
        /// </summary>
        public static string NotExist(Entities entity, string name) => $"No {entity} for {name} exists.";
    }
}
