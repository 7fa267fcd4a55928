namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Value
    {
        public object Compare(int mailboxId, bool mailboxId2) { throw new System.NotImplementedException(); }
    }
}
