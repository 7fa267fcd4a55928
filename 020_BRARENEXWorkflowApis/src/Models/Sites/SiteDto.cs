namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// A website as lists show it.
    /// </summary>
    public partial class SiteDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
        public string Status { get; set; }
        public string IpAddress { get; set; }
    }
}
