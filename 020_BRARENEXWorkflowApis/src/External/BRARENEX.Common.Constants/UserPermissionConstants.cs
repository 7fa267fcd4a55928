namespace BRARENEX.Common.Constants
{
    public static partial class UserPermissionConstants
    {
        public static object ManageAllValues { get; set; }
        public static object ManagePackages { get; set; }
        public static object UserOnly { get; set; }
        public static object ManageAllForDelete { get; set; }
    }
}
