using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Common.Helpers.Log
{
    /// <summary>
    /// Sign-in settings to try (not to save): the section they belong to and its items.
    /// </summary>
    public class VerifyAuthSettingsDto
    {
        public string SectionName { get; set; }
        public List<ConfigurationItemDto> ConfigurationItems { get; set; } = new List<ConfigurationItemDto>();

        /// <summary>Refuses (400) settings of a section the configurations do not know.</summary>
        public void Validate(IHcConfigurationsTransaction hcConfigurationsTransaction)
        {
            if (string.IsNullOrWhiteSpace(SectionName) || hcConfigurationsTransaction.GetAuthSettingTypeBySectionName(SectionName) == null)
                throw new HttpResponseException(new HttpRequestMessage().CreateErrorResponse(HttpStatusCode.BadRequest, $"Unknown sign-in settings section '{SectionName}'."));
        }
    }
}
