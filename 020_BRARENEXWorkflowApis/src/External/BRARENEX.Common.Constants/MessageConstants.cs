namespace BRARENEX.Common.Constants
{
    public static partial class MessageConstants
    {
        public static object Error { get; set; }
        public static object UserAdded { get; set; }
        public static object Success { get; set; }
        public static object UserRolesUpdated { get; set; }
        public static object PasswordChanged { get; set; }
        public static object UserDetailsUpdated { get; set; }
        public static string RecordUnableToDelete { get; set; }
        public static string UnableToDeleteAssignedRecord { get; set; }
    }
}
