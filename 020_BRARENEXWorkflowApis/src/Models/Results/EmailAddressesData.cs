namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class EmailAddressesData
    {
        public object Count { get; set; }
        public bool Any(object arg0) { throw new System.NotImplementedException(); }
    }
}
