namespace BRARENEX.Common.Constants
{
    public static partial class APIConstant
    {
        public static string CloseOrganization { get; set; }
    }
}
