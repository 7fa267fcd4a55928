namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class IvrLanguages
    {
        public object Split(char arg0) { throw new System.NotImplementedException(); }
    }
}
