/*
 * Fixed message texts for user and record actions; as constants they are compiled into the code
 * that reads them, so a change needs it rebuilt.
 */
namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Messages of the SharePoint user and plan actions.
    /// </summary>
    public static class MessageConstants
    {
        public const string Error = "Error.";
        public const string UserAdded = "User added.";
        public const string Success = "Success.";
        public const string UserRolesUpdated = "User roles updated.";
        public const string PasswordChanged = "Password changed.";
        public const string UserDetailsUpdated = "User details updated.";
        /// <summary>
        /// A general delete failure; the next text covers records that are still assigned.
        /// </summary>
        public const string RecordUnableToDelete = "Record unable to delete.";
        public const string UnableToDeleteAssignedRecord = "Unable to delete assigned record.";
    }
}
