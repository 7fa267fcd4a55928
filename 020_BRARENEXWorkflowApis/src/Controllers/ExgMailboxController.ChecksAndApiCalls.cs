using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text;
using BRARENEX.Workflow.Amazon;
using BRARENEX.Workflow.Apis.Models.Results;
using Newtonsoft.Json;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The mailbox controller's own checks and its calls of the mailbox provisioning API
    /// (setting "ExchangeApiEndpoint", path "mailboxes").
    /// </summary>
    public partial class ExgMailboxController
    {
        /// <summary>The API client, application and user the request is made for (headers), the caller when not given.</summary>
        public int HeaderApiClientId => int.TryParse(Header("ApiClientId"), out var id) ? id : 0;
        public string HeaderApplicationName => Header("ApplicationName") ?? string.Empty;
        public int HeaderApiUserId => int.TryParse(Header("ApiUserId"), out var id) ? id : ApiUserId;

        /// <summary>Whether the caller may act on the resource (of the kind named by its id) of an organization it may manage.</summary>
        public bool CanUserAccessResource(string resourceKind, int resourceId)
        {
            if (CurrentUserIsAdministrator)
                return true;
            var organizationId = _userPermissionsTransaction.GetOrganizationFromResource(resourceKind, resourceId);
            var permissions = _userPermissionsTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId);
            return permissions != null && permissions.CanManageOrganization;
        }

        /// <summary>Whether the organization subscribes the service (named by its id).</summary>
        public bool IsSubscribedService(string serviceId, int organizationId) =>
            _organizationTransaction.IsServiceSubscribed(organizationId, Guid.Parse(serviceId));

        /// <summary>
        /// The checks before mailboxes are added to an organization: the rights on the mailbox
        /// policy and the organization, the Exchange service, and room for the mailboxes.
        /// </summary>
        public Tuple<HttpStatusCode, string> InvokeOperationChecks(int organizationId, int exchangePolicyId, int mailboxCount = 1)
        {
            if (!CanUserAccessResource("bdfb8b55-57d7-4c85-ab06-b622ce165cbc", exchangePolicyId))
                return Tuple.Create(HttpStatusCode.Forbidden, Resources.ExchangeServer.NoRightToAssignMailboxPolicy);
            if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                return Tuple.Create(HttpStatusCode.Forbidden, Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization);
            if (!CanUserAccessResource("46F12489-6ACE-4A93-93F7-23E470C87BAF", organizationId))
                return Tuple.Create(HttpStatusCode.Forbidden, Resources.ExchangeServer.NoRightToAssignOrganization);
            if (!_organizationTransaction.IsOrganizationExchangeProvisioned(organizationId))
                return Tuple.Create(HttpStatusCode.Forbidden, Resources.ExchangeServer.ExchangeServiceNotProvisionedForOrganization);
            if (!_organizationTransaction.AreMoreUsersAllowed(organizationId))
                return Tuple.Create(HttpStatusCode.Forbidden, Resources.ExchangeMailbox.OrgAddLimit);
            if (!_organizationTransaction.AreMailboxesAllowedForAccountUsage(organizationId, exchangePolicyId, mailboxCount))
                return Tuple.Create(HttpStatusCode.Forbidden, Resources.ExchangeMailbox.NoQouteForMailbox);
            return Tuple.Create(HttpStatusCode.OK, (string)null);
        }

        public OrganizationByIdResult SetOrganizationDetails(int organizationId) =>
            _organizationTransaction.GetOrganizationById(ConditionalApiUserId, organizationId);

        public DefaultExchangeServerRoleConfigResult GetDefaultExchangeServerRoleConfig(int organizationId, int serverRoleKind) =>
            _serversTransaction.GetDefaultExchangeServerRoleConfig(organizationId, serverRoleKind);

        /// <summary>A mailbox asked for without an identity gets its organization's default mailbox policy.</summary>
        public void UpDateRequestWithSuitableMbxPolicyAndLocationForOmo(ExgAddMailboxDto input)
        {
            if (input.AccountPolicyId <= 0)
                input.AccountPolicyId = _mailboxTransaction.GetDefaultMailboxPolicyId(input.OrganizationId);
        }

        public TResult InvokeApi<TInput, TResult>(HttpMethod method, TInput input) => Call<TResult>(method, "mailboxes", input);

        public TResult InvokeApi<TInput, TResult>(HttpMethod method, TInput input, int mailboxId) => Call<TResult>(method, "mailboxes/" + mailboxId, input);

        public TResult InvokeApi<TResult>(HttpMethod method, int mailboxId) => Call<TResult>(method, "mailboxes/" + mailboxId, null);

        public bool InvokeApi(HttpMethod method, int mailboxId) => Call<HttpResponseMessage>(method, "mailboxes/" + mailboxId, null).IsSuccessStatusCode;

        /// <summary>Calls the provisioning API; an answer that is not a success is thrown as an ApiException with its status.</summary>
        private static TResult Call<TResult>(HttpMethod method, string path, object input)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, new Uri(new Uri(ConfigurationManager.AppSettings["ExchangeApiEndpoint"]), path));
                if (input != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(input), Encoding.UTF8, "application/json");
                var response = client.SendAsync(request).Result;
                if (!response.IsSuccessStatusCode)
                    throw new ApiException((int)response.StatusCode, response.ReasonPhrase);
                if (typeof(TResult) == typeof(HttpResponseMessage))
                    return (TResult)(object)response;
                return JsonConvert.DeserializeObject<TResult>(response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
