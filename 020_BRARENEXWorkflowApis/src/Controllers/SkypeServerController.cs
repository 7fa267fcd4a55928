/*
 * Exposes HTTP endpoints under the "skype-server" route prefix. Each endpoint hands its input to
 * one of five injected transaction services and wraps the result in a success, error, not-found or
 * no-content response. The controller keeps no state beyond those service references, so its
 * endpoints can be called in any order. Some endpoints take Skype connection settings in a POST
 * body, while others look up data by server role id. Paged listings return a total count beside
 * the page, and line-URI assignment groups its writes in one transaction scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Autofac;
using BRARENEX.Common.Data;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Common;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action below inherits this route prefix and the ValidateRights filter, on top of its
    /// own attributes.
    /// </summary>
    [RoutePrefix("skype-server")]
    [ValidateRights]
    public class SkypeServerController : BaseController
    {
        private readonly ISkypeServerTransaction _skypeServerTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly ILineUriTransaction _lineUriTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly ISkypeFederatedDomainTransaction _federatedDomainTransaction;

        /// <summary>
        /// The services are stored without null checks, so a missing dependency only shows up when
        /// an endpoint first calls that service.
        /// </summary>
        public SkypeServerController(
            ISkypeServerTransaction skypeServerTransaction,
            IServersTransaction serversTransaction,
            ILineUriTransaction lineUriTransaction,
            IUserPermissionsTransaction userPermTransaction,
            ISkypeFederatedDomainTransaction federatedDomainTransaction)
        {
            _skypeServerTransaction = skypeServerTransaction;
            _serversTransaction = serversTransaction;
            _lineUriTransaction = lineUriTransaction;
            _userPermTransaction = userPermTransaction;
            _federatedDomainTransaction = federatedDomainTransaction;
        }

        #region Connectivity

        [HttpPost]
        [Route("connect", Name="CheckSkypeServerConnectivity")]
        public HttpResponseMessage CheckSkypeServerConnectivity(SkypeSettingsDto skypeSettings)
        {
            // The transaction returns a plain boolean, so the client gets one of two fixed
            // messages and no detail about why a connection failed.
            var result = _serversTransaction.CheckSkypeServerConnectivityBySettings(skypeSettings, GetApiUserIdOrDefault());
            
            if (!result)
            {
                return Request.ErrorResponse(ResponseMessages.UnableToConnectToSkype);
            }
            return Request.SuccessResponse(ResponseMessages.SuccessfulConnectionToSkype);
        }

        #endregion

        #region Registrar Pools

        [HttpPost]
        [Route("registrar-pools")]
        public HttpResponseMessage GetRegistrarPools(SkypeSettingsDto skypeSettings)
        {
            // This is a POST rather than a GET because the connection settings travel in the
            // request body.
            var pools = _serversTransaction.GetRegistrarPoolListForConnectivity(skypeSettings, GetApiUserIdOrDefault());

            return Request.SuccessResponse(pools);
        }

        /// <summary>
        /// Unlike GetRegistrarPools, this reads the pools already linked to a server role instead
        /// of querying by connection settings.
        /// </summary>
        [Route("{serverRoleId:min(1)}/registrar-pools", Name="GetServerRegistrarPools")]
        [HttpGet]
        public HttpResponseMessage GetServerRegistrarPools(int serverRoleId)
        {
            var pools = _userPermTransaction.GetServerRoleRegistrarPools(serverRoleId);

            return Request.SuccessResponse(pools);
        }

        /// <summary>
        /// The userId segment must be present and may be 0 under its min(0) constraint; how 0 is
        /// treated is left to the List call.
        /// </summary>
        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/registrar-pools/{userId:int:min(0)}")]
        public HttpResponseMessage GetUserAssignedServerPools([FromUri]UserServerPoolSearchDto searchDto, int serverRoleId, int userId = default(int))
        {
            long totalResults;
            // The call fills totalResults through the out parameter, and it is returned beside the
            // page of rows so clients can page through Offset and Records.
            var list = _userPermTransaction.List(serverRoleId, userId, searchDto.Offset, searchDto.Records, 
                out totalResults, SearchHelper.GetSearchTermModel(searchDto.SearchTerm),
                SearchHelper.GetColumnSearchDictionary(searchDto.ColumnFilter), 
                UserIdentity);

            return Request.SuccessResponse(new
            {
                totalResults,
                serverPools = list
            });
        }

        /// <summary>
        /// The Audit attribute names "userId" as the parameter to record for this change.
        /// </summary>
        [ValidateModel]
        [Audit("SkypeServer", "AssignServerPools2User", "userId", "")]
        [HttpPost]
        [Route("registrar-pools/{userId:int:min(1)}/assign")]
        public HttpResponseMessage AssignServerPools2User(int userId, AssignSkypeServerPoolListDto input)
        {
            var result = _userPermTransaction.AssignServerPools2User(userId, input.UserServerPools, GetApiUserIdOrDefault());

            return Request.SuccessResponse(result);
        }

        #endregion

        #region General

        [Route("{serverRoleId:min(1)}/time-zones", Name="GetServerTimeZones")]
        [HttpGet]
        public HttpResponseMessage GetServerTimeZones(int serverRoleId)
        {
            var timezones = _userPermTransaction.GetServerTimZones(serverRoleId);

            return Request.SuccessResponse(timezones);
        }

        #endregion

        #region Line Uri

        [HttpPost]
        [ValidateModel]
        [Route("line-uris")]
        [Audit("SkypeServer", "AddLineUri", "", "")]
        public HttpResponseMessage AddLineUri(LineUriDto input)
        {
            // The single new entry is wrapped in an array so the list-based lookup can flag
            // whether its number or extension already exists.
            var lineUriList = _lineUriTransaction.GetLineUriList(new[] {input});

            // A duplicate is only an entry whose Duplicate equals 1. For example, entries with
            // Duplicate null or 0 do not block the insert.
            var duplicate = lineUriList.FirstOrDefault(uri => uri.Duplicate.HasValue && uri.Duplicate == 1);

            // The insert only runs when no duplicate was found; otherwise the flagged entry is
            // returned in the error body so the client can see the clash.
            return duplicate != null ? 
                Request.ErrorResponse(ResponseMessages.SkypeDuplicateLineUriNumberOrExtension, new List<CrudHelper>(){duplicate}) : 
                Request.SuccessResponse(_lineUriTransaction.AddLineUri(input, GetApiUserIdOrDefault()));
        }

        [HttpGet]
        [Route("line-uris")]
        public HttpResponseMessage ListUserLineUris([FromUri]LineUriSearchDto searchDetails)
        {
            // With no query string the bound DTO can be null, so a default search object is used.
            searchDetails = searchDetails ?? new LineUriSearchDto();
            long totalResults;
            var list = _lineUriTransaction.List(searchDetails.Offset, searchDetails.Records, out totalResults, SearchHelper.GetSearchTermModel(searchDetails.SearchTerm), SearchHelper.GetColumnSearchDictionary(searchDetails.ColumnFilter), UserIdentity);

            var response = new
            {
                totalResults,
                lineUris = list
            };

            return Request.SuccessResponse(response);
        }

        [HttpGet]
        [Route("line-uris/{lineUriId:int:min(1)}", Name="GetLineUriDetails")]
        public HttpResponseMessage GetLineUriDetails(int lineUriId)
        {
            var model = _lineUriTransaction.GetModelById(lineUriId);
            // GetModelById returns a collection, and an empty one turns into a 404 rather than an
            // empty success.
            return model.Count > 0 ? Request.SuccessResponse(model) : Request.NotFoundResponse(ResponseMessages.Notfound);
        }

        [HttpDelete]
        [Route("line-uris/{lineUriId:int:min(1)}")]
        public HttpResponseMessage DeleteLineUri(int lineUriId)
        {
            var response = _lineUriTransaction.DeleteLineUri(lineUriId);
            // DeleteLineUri reports an affected count. A result of 0 gives a generic error
            // response, not a not-found.
            return response > 0 ? Request.NoContentResponse() : Request.ErrorResponse();
        }

        [HttpPost]
        [Route("line-uris/{userId:int:min(1)}/assign")]
        [Audit("SkypeServer", "AssignLineUri2User", "userId", "")]
        [ValidateModel]
        public HttpResponseMessage AssignLineUri2User(int userId, AssignLineUriListDto input)
        {
            var apiUserId = GetApiUserIdOrDefault();
            var assiged  = new List<AssignLineUriDto>();
            // The scope is completed once every assignment has run, so the assignments are
            // committed together on dispose.
            using (var scope = new TransactionScopeWithoutTimeout())
            {
                // The query runs inside AddRange, so every AssignLineUri2User call happens within
                // the scope. A null result is skipped silently, and a missing Priority becomes 0.
                // For example, three URIs where the second returns null give a response with two
                // entries.
                assiged.AddRange(from uri in input.LineUris let result = _lineUriTransaction.AssignLineUri2User(uri.LineUriId, userId, apiUserId) where result != null select new AssignLineUriDto(){LineUriId = uri.LineUriId, Priority = result.Priority.HasValue ? result.Priority.Value : 0});
                // If any assignment throws, Complete is never reached, and the scope is disposed
                // without committing the earlier assignments.
                scope.Complete();
            }
            return Request.SuccessResponse(assiged);
        }

        #endregion

        #region Skype Federated Domains

        [HttpPost]
        [Route("{serverRoleId:min(1)}/federated-domains")]
        [ValidateModel]
        [Audit("SkypeServer", "AddFederatedDomain", "", "")]
        public HttpResponseMessage AddFederatedDomain(int serverRoleId, SkypeFederatedDomainDto input)
        {
            // The server role comes from the route and the domain details come from the validated
            // body.
            var result = _federatedDomainTransaction.Add(serverRoleId, input);
            return Request.SuccessResponse(result);
        }

        [Route("{serverRoleId:min(1)}/federated-domains/{domainName}")]
        [ValidateModel]
        [HttpDelete]
        [Audit("SkypeServer", "DeleteFederatedDomain", "", "")]
        public HttpResponseMessage DeleteFederatedDomain(int serverRoleId, string domainName, [FromUri]DeleteSkypeFederatedDomainDto input)
        {
            // The domain to delete is taken from the URL segment.
            var result = _federatedDomainTransaction.Delete(serverRoleId, domainName);
            return Request.SuccessResponse(result);
        }

        [Route("{serverRoleId:min(1)}/federated-domains")]
        [ValidateModel]
        [Audit("SkypeServer","GetFederatedDomains","","")]
        [HttpGet]
        public HttpResponseMessage GetFederatedDomains(int serverRoleId)
        {
            // Even though this is a read, it carries an Audit attribute, so the audit filter runs
            // on every listing request.
            var result = _federatedDomainTransaction.GetFederatedDomains(serverRoleId);
            return Request.SuccessResponse(result);
        }

        #endregion

        #region UserPolicies

        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/user-policies")]
        public HttpResponseMessage GetSkypeUserPolicies(int serverRoleId)
        {
            // The result is returned as-is, with no not-found check when the role has no policies.
            var result = _skypeServerTransaction.GetSkypeUserPolicies(serverRoleId);
            return Request.SuccessResponse(result);
        }

        #endregion

        #region Application Service

        [HttpPost]
        [Route("application-services")]
        public HttpResponseMessage GetApplicationServices(SkypeSettingsDto skypeSettings)
        {
            // The settings from the body are passed along with the fixed argument 1 and the
            // calling API user id.
            var list = _userPermTransaction.GetApplicationServicesFromServer(skypeSettings, 1, GetApiUserIdOrDefault());

            return Request.SuccessResponse(list);
        }

        [HttpGet]
        [Route("{serverRoleId:min(1)}/application-services", Name = "GetServerApplicationServices")]
        public HttpResponseMessage GetServerApplicationServices(int serverRoleId)
        {
            // This reads the application services stored for the role, in contrast to the
            // settings-based POST above.
            var list = _userPermTransaction.GetServerApplicationServices(serverRoleId);

            return Request.SuccessResponse(list);
        }

        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/application-services/{userId:int:min(0)}")]
        public HttpResponseMessage GetUserAssignedApplicationServices([FromUri]UserServerApplicationServiceSearchDto searchDto, int serverRoleId, int userId = default(int))
        {
            long totalResults;
            // Paging follows the same pattern as GetUserAssignedServerPools: Offset and Records
            // select the page, and totalResults is filled through the out parameter.
            var list = _userPermTransaction.ListUserAssignedApplicationServices(serverRoleId, userId, searchDto.Offset, searchDto.Records,
                out totalResults, SearchHelper.GetSearchTermModel(searchDto.SearchTerm),
                SearchHelper.GetColumnSearchDictionary(searchDto.ColumnFilter),
                UserIdentity);

            return Request.SuccessResponse(new
            {
                totalResults,
                applicationServices = list
            });
        }

        [Route("application-services/{userId:int:min(1)}/assign")]
        [Audit("SkypeServer", "AssignApplicationServices2User", "userId", "")]
        [ValidateModel]
        [HttpPost]
        public HttpResponseMessage AssignApplicationServices2User(int userId, AssignSkypeApplicationServiceListDto input)
        {
            // Unlike the pool assignment, no API user id is passed, and no transaction scope wraps
            // the call here.
            var result = _userPermTransaction.AssignApplicationServices2User(userId, input.UserApplicationServices);

            return Request.SuccessResponse(result);
        }
        #endregion
    }
}
