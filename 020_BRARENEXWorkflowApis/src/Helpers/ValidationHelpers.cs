/*
 * Checks a domain's registrant, administrative and technical contacts and joins every gap found
 * into sentences separated by spaces.
 */
using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.Results;

namespace BRARENEX.Workflow.Apis.Helpers
{
    public static class ValidationHelpers
    {
        /// <summary>What is missing from a domain's contacts (one sentence each), empty when nothing is.</summary>
        public static string ValidateContacts(Contacts contacts)
        {
            var errors = new List<string>();
            Check(contacts?.RegistrantContact, "Registrant", errors);
            Check(contacts?.AdministrativeContact, "Administrative", errors);
            Check(contacts?.TechnicalContact, "Technical", errors);
            // Null contacts yield all three "contact is missing" sentences; a complete set yields
            // an empty string.
            return string.Join(" ", errors);
        }

        private static void Check(DomainContactDto contact, string kind, List<string> errors)
        {
            if (contact == null)
            {
                errors.Add($"The {kind.ToLowerInvariant()} contact is missing.");
                return;
            }
            // Each blank or whitespace-only field adds one sentence, for example "Registrant
            // contact: the email is missing."
            foreach (var field in new[] { ("first name", contact.FirstName), ("last name", contact.LastName), ("email", contact.Email), ("phone", contact.Phone), ("country", contact.Country) })
                if (string.IsNullOrWhiteSpace(field.Item2))
                    errors.Add($"{kind} contact: the {field.Item1} is missing.");
        }
    }
}
