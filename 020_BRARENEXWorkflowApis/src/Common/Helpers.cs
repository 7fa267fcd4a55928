/*
 * Gathers constants and a response helper under Helpers: operation-name strings for queued
 * Exchange provisioning work, and a factory that builds an ApiResponse from a status and a message
 * with no data.
 */
using System.Net;
using BRARENEX.Workflow.Apis.Models.Sites;

namespace BRARENEX.Workflow.Apis.Common
{
    /// <summary>
    /// Shared names and answers of the Exchange organization actions.
    /// </summary>
    public static class Helpers
    {
        public static class Constants
        {
            /// <summary>Names of the queued provisioning operations.</summary>
            public static class OperationNames
            {
                /// <summary>
                /// Each value spells its own identifier, so changing one changes the name stored or
                /// compared wherever the constant is used.
                /// </summary>
                public const string OrganizationProvisioning = "OrganizationProvisioning";
                public const string EditExchangeJournalRule = "EditExchangeJournalRule";
                public const string DeleteExchangeJournalRule = "DeleteExchangeJournalRule";
                public const string EnableDisableExchangeJournalRule = "EnableDisableExchangeJournalRule";
                public const string EditExchangeBlockedDomainRule = "EditExchangeBlockedDomainRule";
                public const string DeleteExchangeBlockedDomainRule = "DeleteExchangeBlockedDomainRule";
                public const string EnableDisableExchangeBlockedDomainRule = "EnableDisableExchangeBlockedDomainRule";
            }
        }

        /// <summary>
        /// GetApiResponse passes null as the ApiResponse's third argument, so its answers carry
        /// only a status and a message.
        /// </summary>
        public static class Utility
        {
            /// <summary>An answer body with its status and message.</summary>
            public static ApiResponse GetApiResponse(HttpStatusCode status, string message) => new ApiResponse(status, message, null);
        }
    }
}
