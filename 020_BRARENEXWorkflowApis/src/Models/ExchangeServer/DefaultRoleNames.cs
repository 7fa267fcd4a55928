namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    /// <summary>
    /// The role ids a token carries (TokenDetailsDto.RoleId), from the widest to the narrowest.
    /// </summary>
    public static class DefaultRoleNames
    {
        public const int SuperAdmin = 1;
        public const int Administrator = 2;
        public const int Reseller = 3;
        public const int TenantAdmin = 4;
        public const int GroupAdmin = 5;
        public const int PowerUserPlus = 6;
        public const int User = 7;
    }
}
