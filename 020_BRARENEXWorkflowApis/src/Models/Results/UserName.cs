namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserName
    {
        public BRARENEX.Workflow.Apis.Models.Results.UserName IdentifyUserNameDomain(object variableValue) { throw new System.NotImplementedException(); }
    }
}
