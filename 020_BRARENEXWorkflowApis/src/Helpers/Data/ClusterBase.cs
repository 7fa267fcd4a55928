namespace BRARENEX.Workflow.Apis.Helpers.Data
{
    /// <summary>
    /// A cluster of one kind of service: its name, the server and provider it runs for, and its
    /// primary and (optional) secondary node.
    /// </summary>
    public abstract class ClusterBase
    {
        public string Name { get; set; }
        public int ServerId { get; set; }
        public int ProviderId { get; set; }
        public int PrimaryId { get; set; }
        public int? SecondaryId { get; set; }
    }
}
