namespace BRARENEX.Workflow.Apis.Models.Virtualization
{
    /// <summary>
    /// A limit of the machine's price list that a change goes over: which, the most allowed, and
    /// what was asked.
    /// </summary>
    public class PriceListVmDto
    {
        public string Limit { get; set; }
        public long Maximum { get; set; }
        public long Asked { get; set; }
    }
}
