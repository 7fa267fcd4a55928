namespace BRARENEX.DAL.Models
{
    public static partial class UserType
    {
        public static BRARENEX.Workflow.Apis.Models.Results.SfbAdmin SfbAdmin { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.ExchangeOnPremiseAdmin ExchangeOnPremiseAdmin { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.ExchangeOnPrimise ExchangeOnPrimise { get; set; }
    }
}
