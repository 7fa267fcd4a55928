namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class Entities
    {
        public static object Application { get; set; }
        public static object Website { get; set; }
        public static object DNSZone { get; set; }
    }
}
