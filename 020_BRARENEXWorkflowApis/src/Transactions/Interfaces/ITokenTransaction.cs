using BRARENEX.Workflow.Apis.Models.Authentication;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ITokenTransaction
    {
        /// <summary>A new token for the user the credentials name, or null when they do not match.</summary>
        TokenDetailsDto GenerateToken(AuthenticationDto input);
        /// <summary>The token's details, or null when the token is unknown or revoked.</summary>
        TokenDetailsDto GetTokenDetails(string token);
        /// <summary>Ends the token; false when it was not known.</summary>
        bool RevokeToken(string token);
    }
}
