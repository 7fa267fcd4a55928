using BRARENEX.Workflow.Apis.Models.Authentication;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ITokenTransaction
    {
        /// <summary>The token's details, or null when the token is unknown or revoked.</summary>
        TokenDetailsDto GetTokenDetails(string token);
    }
}
