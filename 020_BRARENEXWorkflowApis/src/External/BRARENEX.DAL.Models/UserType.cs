using BRARENEX.Workflow.Apis.Helper.Enums;

namespace BRARENEX.DAL.Models
{
    /// <summary>
    /// Kinds of Office 365 organization administrator, by the names they are stored under.
    /// </summary>
    public enum UserType
    {
        [StringValue("SfbAdmin")]
        SfbAdmin,
        [StringValue("ExchangeOnPremiseAdmin")]
        ExchangeOnPremiseAdmin,
        [StringValue("ExchangeOnPremise")]
        ExchangeOnPrimise
    }
}
