namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Item
    {
        public int Id { get; set; }
    }
}
