/*
 * Exposes HTTP endpoints under skype/workflows that create, list, read and delete Skype workflows,
 * read their settings and update individual settings groups. Every action delegates to the
 * injected transactions, maps entities to SkypeWorkflowDto or projects them, and answers with a
 * JSON ApiResult or a resource-based status message. Creation checks for a duplicate display
 * number before the queue quota, and only then inserts. Listing can narrow the search by phone
 * number: the number is first resolved to a line URI and then to display-number ids, which are
 * written into the search criteria. The PUT actions share one pattern: a non-null transaction
 * result means 204, null means 404.
 */
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Common.Extensions;
using BRARENEX.Workflow.Apis.Common.Results;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Models.Queues;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Provisioning.DataAccessLayer;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("skype/workflows")]
    [ValidateRights]
    public class SkypeWorkflowController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IOrganizationTransaction _orgTransaction;
        private readonly ISkypeWorkflowTransaction _skypeWorkflowTransaction;
        private readonly ILineUriTransaction _lineUriTransaction;

        /// <summary>
        /// All four transactions are supplied by constructor injection and are held for the
        /// lifetime of the controller instance.
        /// </summary>
        public SkypeWorkflowController(IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction,
            ISkypeWorkflowTransaction skypeWorkflowTransaction, ILineUriTransaction lineUriTransaction)
        {
            _userPermTransaction = userPermTransaction;
            _orgTransaction = orgTransaction;
            _skypeWorkflowTransaction = skypeWorkflowTransaction;
            _lineUriTransaction = lineUriTransaction;
        }

        [ValidateModel]
        [Audit("SkypeWorkflow", "AddSkypeWorkflow", "", "input.WorkflowName")]
        [Route("")]
        [HttpPost]
        public HttpResponseMessage AddSkypeWorkflow(SkypeWorkflowDto input)
        {
            // The search uses the URI type derived from the input's QueueType together with the
            // raw QueueType as WorkflowType. PaginationModel is set to null here, unlike
            // ListSkypeWorkflows, which fills in default paging.
            var criteria = new SkypeWorkflowSearchDto
            {
                QueueType = SkypeWorkflowHelper.GetUriTypeByQueueType(input.QueueType),
                WorkflowType = input.QueueType,
                DisplayNumber = input.DisplayNumber,
                PaginationModel = null
            };
            var queues = _skypeWorkflowTransaction.GetAllSkypeWorkflows(criteria).ToList();

            // The results are filtered again in memory: a conflict requires the same derived queue
            // type and the same display number, so a match on WorkflowType alone does not cause a
            // 409.
            if (queues.Any(sip => sip.QueueType == SkypeWorkflowHelper.GetUriTypeByQueueType(input.QueueType)
                && sip.DisplayNumber == input.DisplayNumber))
            {
                return CreateHttpResponseMessage(HttpStatusCode.Conflict, string.Format(ResourcesFileHelper.GetResourceByKey("ItemConflictMessage"), "Number"), ResourcesFileHelper.GetResourceByKey("ItemConflict"));
            }

            // Because the duplicate check runs first, a duplicate number is answered with 409 even
            // when the owner is also over quota.
            var allworkflows = _skypeWorkflowTransaction.GetAllQueues();
            // Counts the Queue entities provisioned for OwnerId among the ids of all queues and
            // compares that count with the owner's package quota. With a quota of 3 and 3 queues
            // already provisioned, the >= test returns 403.
            if (HCProvisioningHelper.GetProvisionedCountByapiUserId(ProvisioningEntitiesTypes.Queue, input.OwnerId, allworkflows.Select(i => i.Id).ToList()) >= HCProvisioningHelper.GetUserProvisioningQuotas(input.OwnerId, HCProvisioningHelper.GetUserProvisioningPackageId(input.OwnerId), ProvisioningEntitiesTypes.Queue))
            {
                return CreateHttpResponseMessage(HttpStatusCode.Forbidden, ResourcesFileHelper.GetResourceByKey("NoQuotaMessage"), ResourcesFileHelper.GetResourceByKey("NoQuota"));
            }

            // The value from AddSkypeWorkflow is mapped and returned with 201 without a null
            // check.
            var result = _skypeWorkflowTransaction.AddSkypeWorkflow(input);
            return JsonContent(new ApiResult
            {
                Status = HttpStatusCode.Created,
                Data = Mapper.Map<SkypeWorkflowDto>(result)
            });
        }

        [ValidateModel]
        [Route("")]
        [HttpGet]
        public HttpResponseMessage ListSkypeWorkflows([FromUri] SkypeWorkflowSearchDto searchDetails)
        {
            searchDetails = searchDetails ?? new SkypeWorkflowSearchDto();
            // Uses the same defaulting as repository listing: a null PaginationModel, or a request
            // with neither PageNumber nor RecordsPerPage, becomes page 1 with 10 records.
            if (searchDetails.PaginationModel == null || (searchDetails.PageNumber == null && searchDetails.RecordsPerPage == null))
            {
                searchDetails.PageNumber = 1;
                searchDetails.RecordsPerPage = 10;
            }

            // A phone number narrows the search. It is converted with ToULinuri, looked up as a
            // line URI, and the ids of its display numbers are copied into DisplayNumbersIds for
            // the workflow query.
            if (!string.IsNullOrWhiteSpace(searchDetails.PhoneNumber))
            {
                var phoneLineUri = searchDetails.PhoneNumber.ToULinuri();
                var lineUri = _lineUriTransaction.GetLineUriFromUri(phoneLineUri);
                // An unknown phone number stops the request with 404 before any workflow search
                // runs.
                if (lineUri == null)
                {
                    return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Phone number"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
                }

                searchDetails.DisplayNumbersIds = _lineUriTransaction.GetDisplayNumberIds(lineUri.Id).ToArray();
            }

            var workflows = _skypeWorkflowTransaction.GetAllSkypeWorkflows(searchDetails).ToList();
            // An empty result is reported as 404. The Select that maps the results is left
            // deferred, so the mapping to SkypeWorkflowDto runs whenever the Data sequence is
            // enumerated.
            if (workflows.Any())
            {
                return JsonContent(new ApiResult
                {
                    Status = HttpStatusCode.OK,
                    Data = workflows.Select(sip => Mapper.Map<SkypeWorkflowDto>(sip))
                });
            }

            return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflows"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}", Name = "GetSkypeWorkflowDetails")]
        [HttpGet]
        public HttpResponseMessage GetSkypeWorkflowDetails(int workflowId)
        {
            // A null result means no workflow with this id, which is answered with the "Skype
            // workflow" not-found message.
            var workflowDetails = _skypeWorkflowTransaction.GetSkypeWorkflowDetails(workflowId);

            if (workflowDetails != null)
            {
                return JsonContent(new ApiResult
                {
                    Status = HttpStatusCode.OK,
                    Data = Mapper.Map<SkypeWorkflowDto>(workflowDetails)
                });
            }

            return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}")]
        [HttpDelete]
        public HttpResponseMessage DeleteSkypeWorkflow(int workflowId)
        {
            // Unlike the repository delete, there is no lookup first, so a missing id and a failed
            // delete both surface as the same 404 from the false result.
            var result = _skypeWorkflowTransaction.DeleteSkypeWorkflow(workflowId);
            return result ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}/settings", Name = "GetSkypeWorkflowSettings")]
        [HttpGet]
        public HttpResponseMessage GetSkypeWorkflowSettings(int workflowId)
        {
            var workflowDetails = _skypeWorkflowTransaction.GetWorkflowSettings(workflowId);

            if (workflowDetails != null)
            {
                // Returns an anonymous projection of selected settings instead of a mapped DTO.
                // IvrLanguages is stored as one semicolon-separated string and is split into an
                // array, so "en;fr" becomes ["en", "fr"].
                var result = new
                {
                    workflowDetails.MaxMembers,
                    workflowDetails.ChatsAllowed,
                    workflowDetails.IsAnonymousJoinAllowed,
                    workflowDetails.IsJoinAllowed,
                    workflowDetails.IsJoinLateAllowed,
                    workflowDetails.IsFederationAllowed,
                    workflowDetails.IsLinkRelatedPublicAllowed,
                    workflowDetails.IsLinkRelatedPrivateAllowed,
                    workflowDetails.IvrGlobalDefaultLanguage,
                    IvrLanguages = workflowDetails.IvrLanguages.Split(';'),
                    workflowDetails.IvrWelcomeMusicAudio,
                    workflowDetails.SuggestRelatedExternalWorkflow,
                    workflowDetails.EnableOverflow,
                    workflowDetails.EnableTimeout,
                };
                return JsonContent(new ApiResult
                {
                    Status = HttpStatusCode.OK,
                    Data = result
                });
            }

            return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}/activation", Name = "UpdateWorkflowActivationStatus")]
        [HttpPut]
        public HttpResponseMessage UpdateWorkflowActivationStatus(int workflowId, SkypeWorkflowStatusDto workfloeStatusDto)
        {
            // The three status endpoints, activation, federation and anonymity, each pass only the
            // Status field of the body to their own transaction method. A null return is reported
            // as 404, otherwise the response is 204.
            var settings = _skypeWorkflowTransaction.UpdateWorkflowActivationStatus(workflowId, workfloeStatusDto.Status);
            return settings != null ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}/federation", Name = "UpdateWorkflowFederationStatus")]
        [HttpPut]
        public HttpResponseMessage UpdateWorkflowFederationStatus(int workflowId, SkypeWorkflowStatusDto workfloeStatusDto)
        {
            var sip = _skypeWorkflowTransaction.UpdateWorkflowFederationStatus(workflowId, workfloeStatusDto.Status);
            return sip != null ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}/anonymity", Name = "UpdateWorkflowAnonymityStatus")]
        [HttpPut]
        public HttpResponseMessage UpdateWorkflowAnonymityStatus(int workflowId, SkypeWorkflowStatusDto workfloeStatusDto)
        {
            var settings = _skypeWorkflowTransaction.UpdateWorkflowAnonymityStatus(workflowId, workfloeStatusDto.Status);
            return settings != null ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }
        
        [Route("{workflowId:int:min(1)}/settings", Name = "UpdateSkypeWorkflowSettings")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeWorkflowSettings(int workflowId, SkypeWorkflowGeneralSettingsDto skypeWorkflowSettingsDto)
        {
            // General settings and IVR settings pass the whole body DTO to the transaction. They
            // use the same convention as the status endpoints: non-null means 204 and null means
            // not found.
            var settings = _skypeWorkflowTransaction.UpdateSkypeWorkflowGeneralSettings(workflowId, skypeWorkflowSettingsDto);
            return settings != null ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{workflowId:int:min(1)}/ivr", Name = "UpdateWorkflowIvrSettings")]
        [HttpPut]
        public HttpResponseMessage UpdateWorkflowIvrSettings(int workflowId, SkypeWorkflowIvrSettingsDto skypeWorkflowIvrDto)
        {
            // The IVR update shares the /{workflowId} prefix with the other settings routes but is
            // told apart by the /ivr segment and the PUT verb.
            var settings = _skypeWorkflowTransaction.UpdateWorkflowIvrSettings(workflowId, skypeWorkflowIvrDto);
            return settings != null ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Skype workflow"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }
    }
}
