namespace BRARENEX.Common.Helpers.Log
{
    public static partial class SectionQueryCategorie
    {
        public static object DiskUsage { get; set; }
        public static object PasswordComplexity { get; set; }
        public static object GeneralSettings { get; set; }
        public static object AdditionalServices { get; set; }
    }
}
