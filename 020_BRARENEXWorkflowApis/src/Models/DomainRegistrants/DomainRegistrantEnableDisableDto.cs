namespace BRARENEX.Workflow.Apis.Models.DomainRegistrants
{
    public partial class DomainRegistrantEnableDisableDto
    {
        public bool IsEnabled { get; set; }
    }

    /// <summary>
    /// A registrar the panel registers domains through.
    /// </summary>
    public class DomainRegistrantDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsEnabled { get; set; }
    }
}
