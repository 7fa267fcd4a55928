namespace BRARENEX.Workflow.Apis.Models.Response
{
    /// <summary>
    /// A category of hosting services (a kind of composite resource the panel sells).
    /// </summary>
    public partial class CategoryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
