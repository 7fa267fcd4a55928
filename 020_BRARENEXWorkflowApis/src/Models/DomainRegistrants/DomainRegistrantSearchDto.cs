namespace BRARENEX.Workflow.Apis.Models.DomainRegistrants
{
    public partial class DomainRegistrantSearchDto
    {
        /// <summary>Part of the registrar's name (all when empty).</summary>
        public string Name { get; set; }
    }
}
