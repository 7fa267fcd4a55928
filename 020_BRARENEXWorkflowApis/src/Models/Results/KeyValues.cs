namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class KeyValues
    {
        public void Add(string arg0, int serverId) { throw new System.NotImplementedException(); }
    }
}
