namespace BRARENEX.Common.Helpers.Log
{
    public static partial class ValidationSectionQueryCategorie
    {
        public static object PostHostPanelAccess { get; set; }
        public static object DeleteHostPanelAccess { get; set; }
    }
}
