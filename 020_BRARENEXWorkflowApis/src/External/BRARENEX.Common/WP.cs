namespace BRARENEX.Common
{
    public static partial class WP
    {
        public static object Administrator { get; set; }
        public static object TenantAdmin { get; set; }
        public static object GroupAdmin { get; set; }
    }
}
