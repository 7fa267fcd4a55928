namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class EisenhowerResult
    {
        public object UserId { get; set; }
        public object FirstName { get; set; }
        public object Email { get; set; }
        public object Password { get; set; }
        public object Salt { get; set; }
    }
}
