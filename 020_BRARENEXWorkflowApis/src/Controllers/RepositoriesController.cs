/*
 * Serves HTTP endpoints under the repositories prefix that list, fetch, create and delete
 * repositories. Each action passes the data work to the injected repositories transaction and
 * wraps the outcome either in a JSON ApiResult or in a status message whose text comes from
 * resource keys. Entities are mapped to RepositoryDto through AutoMapper before they are returned.
 * Creation runs its checks in a fixed order: the owner's provisioning quota first, then a
 * duplicate check, and only then the insert, so a refused request never reaches the insert.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Provisioning.DataAccessLayer;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Common.Extensions;
using BRARENEX.Workflow.Apis.Common.Results;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Models.Queues;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("repositories")]
    [ValidateRights]
    public class RepositoriesController : BaseController
    {
        private readonly IRepositoriesTransaction _repositoriesTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        /// <summary>
        /// Both transactions arrive through constructor injection and are kept for the lifetime of
        /// the controller instance.
        /// </summary>
        public RepositoriesController(IRepositoriesTransaction repositoriesTransaction,
            IUserPermissionsTransaction userPermTransaction)
        {
            _repositoriesTransaction = repositoriesTransaction;
            _userPermTransaction = userPermTransaction;
        }

        [HttpGet]
        [Route("", Name = "GetAllRepositories")]
        public HttpResponseMessage GetAllRepositories([FromUri] RepositorySearchDto searchDto)
        {
            searchDto = searchDto ?? new RepositorySearchDto();
            // A missing PaginationModel, or a request where both paging values are absent, is
            // treated as no paging request and gets page 1 with 10 records. If PaginationModel is
            // present and only one value is given, for example RecordsPerPage = 25 with PageNumber
            // null, nothing is filled in here and the transaction receives the null as it is.
            if (searchDto.PaginationModel == null || (searchDto.PageNumber == null && searchDto.RecordsPerPage == null))
            {
                searchDto.PageNumber = 1;
                searchDto.RecordsPerPage = 10;
            }

            var searchResult = _repositoriesTransaction.GetAllRepositories(searchDto).ToList();
            // An empty result is reported as 404 with the "Repositories" not-found message rather
            // than as 200 with an empty list.
            if (searchResult.Count != 0)
            {
                return JsonContent(new ApiResult
                {
                    Status = HttpStatusCode.OK,
                    Data = searchResult.Select(tp => Mapper.Map<RepositoryDto>(tp)).ToList()
                });
            }

            return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Repositories"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        /// <summary>
        /// The int:min(1) constraint keeps ids of 0 or below from matching this route, so the
        /// action only ever sees positive ids.
        /// </summary>
        [HttpGet]
        [Route("{repositoryId:int:min(1)}", Name = "GetRepositoryDetails")]
        public HttpResponseMessage GetRepositoryDetails(int repositoryId)
        {
            var repositoryDetails = _repositoriesTransaction.GetRepositoryDetails(repositoryId);
            if (repositoryDetails != null)
            {
                return JsonContent(new ApiResult
                {
                    Status = HttpStatusCode.OK,
                    Data = Mapper.Map<RepositoryDto>(repositoryDetails)
                });
            }

            return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Repository"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("")]
        [ValidateModel]
        [Audit("Servers", "AddServer", "", "input.SystemName")]
        [HttpPost]
        public HttpResponseMessage AddRepository(RepositoryDto input)
        {
            var allServers = _repositoriesTransaction.GetAllRepositories();
            // Counts the Server entities already provisioned for OwnerId among the ids of all
            // repositories, using the parameterless overload. It compares that count with the
            // quota of the owner's package. The test is >=, so an owner with a quota of 5 and 5
            // provisioned is refused with 403.
            if (HCProvisioningHelper.GetProvisionedCountByapiUserId(ProvisioningEntitiesTypes.Server, input.OwnerId, allServers.Select(i => i.Id).ToList()) >= HCProvisioningHelper.GetUserProvisioningQuotas(input.OwnerId, HCProvisioningHelper.GetUserProvisioningPackageId(input.OwnerId), ProvisioningEntitiesTypes.Server))
            {
                return CreateHttpResponseMessage(HttpStatusCode.Forbidden, ResourcesFileHelper.GetResourceByKey("NoQuotaMessage"), ResourcesFileHelper.GetResourceByKey("NoQuota"));
            }

            // A repository matching on both Name and LocalSystemName is a conflict and yields 409
            // before anything is written.
            var checkResult = _repositoriesTransaction.CheckIfRepositoryExists(input.Name, input.LocalSystemName);
            if (checkResult)
            {
                return CreateHttpResponseMessage(HttpStatusCode.Conflict, string.Format(ResourcesFileHelper.GetResourceByKey("ItemConflictMessage"), "Server"), ResourcesFileHelper.GetResourceByKey("ItemConflict"));
            }

            var result = _repositoriesTransaction.AddRepository(input);
            // A null from AddRepository is reported as 404; a created entity is mapped back to
            // RepositoryDto and returned with 201.
            if (result != null)
            {
                return JsonContent(new ApiResult
                {
                    Status = HttpStatusCode.Created,
                    Data = Mapper.Map<RepositoryDto>(result)
                });
            }

            return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Repository"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }

        [Route("{repositoryId:int:min(1)}")]
        [Audit("Repositories", "DeleteRepository", "repositoryId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteRepository(int repositoryId)
        {
            // Looking the repository up first makes a missing id return 404 without calling
            // DeleteRepository.
            var repository = _repositoriesTransaction.GetRepositoryDetails(repositoryId);
            if (repository == null)
            {
                return CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Repository"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
            }

            var result = _repositoriesTransaction.DeleteRepository(repositoryId);
            // Success returns 204 with empty message strings. A false from DeleteRepository, even
            // after the lookup found the row, is also reported as 404.
            return result ? CreateHttpResponseMessage(HttpStatusCode.NoContent, StringExtensions.EmptyString, StringExtensions.EmptyString) : CreateHttpResponseMessage(HttpStatusCode.NotFound, string.Format(ResourcesFileHelper.GetResourceByKey("ItemNotFoundMessage"), "Repository"), ResourcesFileHelper.GetResourceByKey("ItemNotFound"));
        }
    }
}
