namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MailVirtual
    {
        public object ToStringHumanFriendly() { throw new System.NotImplementedException(); }
    }
}
