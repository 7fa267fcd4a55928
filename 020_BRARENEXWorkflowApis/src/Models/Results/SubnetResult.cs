namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SubnetResult
    {
        public object Substring { get; set; }
        public int Length { get; set; }
        public object Replace(string arg0, string arg1) { throw new System.NotImplementedException(); }
    }
}
