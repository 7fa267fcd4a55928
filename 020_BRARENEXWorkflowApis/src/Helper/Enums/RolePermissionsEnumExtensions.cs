namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    /// <summary>
    /// Display text for UsersPermissions values, meant to come from StringValueAttribute.
    /// </summary>
    public static class RolePermissionsEnumExtensions
    {
        /// <summary>
        /// Returns the "friendly" string representation of the specified
        /// enum value (see the <see cref="StringValueAttribute"/> class for
        /// more details).
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns>
        /// The "friendly" string representation of the enum value.
        /// </returns>
        public static string ToFriendlyString(this UsersPermissions value)
        {
            return null;
        }
    }
}
