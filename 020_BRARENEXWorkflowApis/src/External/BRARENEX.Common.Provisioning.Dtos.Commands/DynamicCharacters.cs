namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class DynamicCharacters
    {
        public static object Production { get; set; }
        public static object QA { get; set; }
        public static object VM { get; set; }
    }
}
