/*
 * Fixed refusal and message texts shared by the API's actions, grouped into Exchange server,
 * Exchange mailbox, common errors and a common not-found message. Because they are const, their
 * values are compiled into each caller, so changing a text takes effect only once those callers
 * are rebuilt.
 */
namespace BRARENEX.Workflow.Apis.Resources
{
    /// <summary>
    /// Refusals of the Exchange server actions.
    /// </summary>
    public static class ExchangeServer
    {
        public const string DomainNotPartOfOrganization = "The domain is not part of the organization.";
        public const string ExchangeServiceNotEnabledForOrganization = "The Exchange service is not enabled for the organization.";
        public const string ExchangeServiceNotProvisionedForOrganization = "The Exchange service is not provisioned for the organization.";
        public const string NoRightToAssignMailboxPolicy = "You have no right to assign this mailbox policy.";
        public const string NoRightToAssignOrganization = "You have no right to assign this organization.";
        public const string NoRightToManageExchangeMailbox = "You have no right to manage this Exchange mailbox.";
    }

    /// <summary>
    /// Refusals of the Exchange mailbox actions.
    /// </summary>
    public static class ExchangeMailbox
    {
        /// <summary>
        /// Used when no quota is left for another mailbox, whereas OrgAddLimit is used when the
        /// organization has reached its mailbox count.
        /// </summary>
        public const string NoQouteForMailbox = "There is no quota left for another mailbox.";
        public const string OrgAddLimit = "The organization has reached its limit of mailboxes.";
    }

    /// <summary>
    /// Common refusals.
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// BadRequest covers an invalid request in general, while ModelCannotBeEmpty covers a
        /// missing body.
        /// </summary>
        public const string BadRequest = "The request is not valid.";
        public const string ModelCannotBeEmpty = "The request body cannot be empty.";
        /// <summary>
        /// A single text covers both a missing operation right and a missing server right, so the
        /// answer does not show which check failed.
        /// </summary>
        public const string NoRightsToDoOperationOrServer = "You have no right to do this operation or to use this server.";
        public const string OrganizationIdIsRequired = "An organization id is required.";
        /// <summary>
        /// There are two separate texts for a missing server; each caller chooses between them, so
        /// renaming either one breaks the callers that use it.
        /// </summary>
        public const string ServerById = "No server has this id.";
        public const string ServerNotFound = "The server was not found.";
        public const string UserIsNotAuthorized = "The user is not authorized.";
        /// <summary>
        /// Used when the target user lies outside the caller's tenant, as distinct from
        /// UserIsNotAuthorized.
        /// </summary>
        public const string UserNotBelongsToCurrentlyLoggedInTenant = "The user does not belong to your tenant.";
    }

    /// <summary>
    /// Common messages.
    /// </summary>
    public static class Messages
    {
        public const string NotFound = "Not found.";
    }
}
