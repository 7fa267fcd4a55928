namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Permission scopes a token may carry (TokenDetailsDto.Scopes).
    /// </summary>
    public static class UserPermissionConstants
    {
        public const string ManageAllValues = "ManageAllValues";
        public const string ManagePackages = "ManagePackages";
        public const string UserOnly = "UserOnly";
        public const string ManageAllForDelete = "ManageAllForDelete";
    }
}
