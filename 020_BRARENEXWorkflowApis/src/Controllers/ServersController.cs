/*
 * Exposes server administration over HTTP under the "servers" prefix: listing, details, adding,
 * updating, deleting and restarting servers, plus usage reports. Each action hands its arguments
 * to an injected transaction object and turns the returned ApiResult into an HTTP response. Most
 * actions go through the base class's ProcessResponse, while the resource-report actions build an
 * ApiResponse themselves and call GetResponse. GetServerDetails is the only action that combines
 * several transactions (websites, servers and endpoints) into one ServerDto.
 */
using AutoMapper;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Constants;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
  [ValidateRights]
  [RoutePrefix("servers")]
  public class ServersController : BaseController
  {
    private readonly IServersTransaction _serversTransaction;
    private readonly IServerResourcesReportTransaction _serverResourcesReportTransaction;
    private readonly IUserPermissionsTransaction _userPermissionsTransaction;
    private readonly IEndpointsTransaction _endpointTransaction;
    private readonly ICustomerSettingTransaction _customerSettingTransaction;
    private readonly IWebsitesTransaction _websitesTransaction;


    /// <summary>
    /// Keeps the six injected transactions in readonly fields; the permission and customer-setting
    /// transactions are stored but not read by any action here.
    /// </summary>
    public ServersController(
        IServersTransaction serversTransaction,
        IServerResourcesReportTransaction serverResourceReportTransaction,
        IUserPermissionsTransaction userPermTransaction,
        IEndpointsTransaction endpointTransaction,
        ICustomerSettingTransaction customerSettingTransaction,
        IWebsitesTransaction websitesTransaction)
    {
      _serversTransaction = serversTransaction;
      _serverResourcesReportTransaction = serverResourceReportTransaction;
      _userPermissionsTransaction = userPermTransaction;
      _endpointTransaction = endpointTransaction;
      _customerSettingTransaction = customerSettingTransaction;
      _websitesTransaction = websitesTransaction;
    }

    [HttpGet]
    [Route("", Name = "GetAllServers")]
    public HttpResponseMessage GetAllServers([FromUri] ServersSearchDto searchDto)
    {
      // A query string with no matching values can bind a null model, so an empty search object
      // stands in for it. The transaction then always receives a non-null DTO.
      if (null == searchDto)
        searchDto = new ServersSearchDto();

      ApiResult<ListResultDto<ServerDto>> result = _serversTransaction.GetServers(searchDto);
      return ProcessResponse(result);
    }

    [HttpGet]
    [Route("down", Name = "GetAllDownServers")]
    public HttpResponseMessage GetAllDownServers()
    {
      ApiResult<ListResultDto<ServerStatusDto>> result = _serversTransaction.GetDownServers();
      return ProcessResponse(result);
    }

    [HttpGet]
    [Route("{serverRoleId:int:min(0)}/Instance/{providerName}", Name = "GetAllDatabaseServersInstance")]
    public HttpResponseMessage GetAllDatabaseServersInstance(int serverRoleId, string providerName)
    {
      var result = _serversTransaction.GetDatabaseServersInstance(serverRoleId, providerName);

      return ProcessResponse(result);
    }

    [HttpGet]
    [Route("loadbalancedservers", Name = "GetLoadBalancerServers")]
    public HttpResponseMessage GetLoadBalancerServers([FromUri] ServersSearchDto searchDto)
    {
      // The same null guard as GetAllServers, so the load-balancer search also never receives a
      // null DTO.
      if (searchDto == null)
        searchDto = new ServersSearchDto();

      ApiResult<ListResultDto<ServerDto>> result = _serversTransaction.GetLoadBalancerServers(searchDto);
      return ProcessResponse(result);
    }
    [HttpGet]
    [Route("{serverId:int:min(1)}", Name = "GetServerDetails")]
    public HttpResponseMessage GetServerDetails(int serverId)
    {
      ApiResponse response;
      try
      {
        // Sites are loaded before the server itself. The filter is this server's id, with
        // MaxResults null and sorting by name. Their list is attached only at the end, after every
        // other lookup has succeeded.
        ApiResult<ListResultDto<SiteDto>> sites = _websitesTransaction.GetWebsites(new WebsiteSearchDto()
        {
          Filter = new WebsiteSearchFilterDto() { ServerId = serverId },
          SortExpression = "websites.name",
          MaxResults = null,
        });

        // A failed site lookup becomes a 500 carrying the transaction's message. By contrast, the
        // server and count failures below go back through ProcessResponse.
        if (sites.Success == false)
        {
          response = Models.Sites.ApiResponse.Error(HttpStatusCode.InternalServerError, sites.Message, null);
          return GetResponse(response);
        }

        ApiResult<ServerDto> serverResult = _serversTransaction.GetServer(serverId);
        if (serverResult.Success == false)
          return ProcessResponse(serverResult);
        ServerDto server = serverResult.Data;

        // The error output is discarded and a default page with Total 0 is supplied. As a result,
        // unlike the sites and counts steps, this step has no early return. Only Meta.Total of the
        // returned page is kept as the endpoint count.
        server.EndpointsCount = ProcessPaging(
            response: _endpointTransaction.GetAllEndpoints(string.Format("Server/{0}", serverId), 1, 1),
            defaultValue: new PagedResult() { Meta = new PagedResultFooter() { Total = 0 } },
            errorResponse: out _).Meta.Total;

        ApiResult<int?> sitesCountResult = _serversTransaction.GetSitesCount(serverId);
        // Convert.ToInt32 on a null int? yields 0. A successful lookup with no value therefore
        // shows 0 sites rather than failing.
        if (sitesCountResult.Success)
          server.SitesCount = Convert.ToInt32(sitesCountResult.Data);
        else
          return ProcessResponse(sitesCountResult);

        ApiResult<int?> loadBalancerServersCountResult = _serversTransaction.GetLoadBalancerServersCount(serverId);

        if (loadBalancerServersCountResult.Success)
          server.LoadBalancerServersCount = Convert.ToInt32(loadBalancerServersCountResult.Data);
        else
          return ProcessResponse(loadBalancerServersCountResult);

        // Reached only when the site, server, sites-count and load-balancer-count lookups all
        // succeeded.
        server.Sites = sites.Data.Items;
        response = Models.Sites.ApiResponse.Success("Server details!", server);
      }
      catch (Exception ex)
      {
        // Any exception is logged wrapped under the "Server details!" message. The caller gets
        // only a generic error, not the exception text.
        AppContext.LogError(App.Enums.Applications.Dashboard, new Exception("Server details!", ex));
        response = Models.Sites.ApiResponse.Error("An error occured");
      }
      return GetResponse(response);
    }
    [HttpPost]
    [ValidateModel]
    [Route("")]
    [Audit("Servers", "AddServer", "", "input.SystemName")]
    public HttpResponseMessage AddServer(ServerDto input)
    {
      // What is passed on is the mapped ServerDto produced by AutoMapper, not the bound input
      // object itself.
      var server = Mapper.Map<ServerDto>(input);
      ApiResult<int> result = _serversTransaction.AddServer(server);
      return ProcessResponse(result);
    }
    [HttpDelete]
    [Route("{serverId:int:min(1)}")]
    [Audit("Servers", "DeleteServer", "serverId", "")]
    public HttpResponseMessage DeleteServer(int serverId)
    {
      ApiResult<bool> result = _serversTransaction.DeleteServer(serverId);
      return ProcessResponse(result);
    }
    [HttpGet]
    [ValidateModel]
    [Route("stats")]
    [Route("{serverId:int:min(1)}/stats")]
    public HttpResponseMessage GetServerStats(int serverId = 0)
    {
      // Two routes share this action. "servers/stats" supplies no id, so the default 0 selects the
      // aggregate counts. "servers/{id}/stats" requires min(1), so 0 can only come from the first
      // route. For example, GET servers/7/stats takes the else branch with serverId 7.
      if (serverId == 0)
      {
        ApiResult<ServersStatsDto> result = _serversTransaction.GetServersCounts();
        return ProcessResponse(result);
      }
      else
      {
        ApiResult<ServerStatsDto> result = _serversTransaction.GetServerStats(serverId);
        return ProcessResponse(result);
      }
    }
    [HttpPut]
    [ValidateModel]
    [Route("{serverId:int:min(1)}")]
    [Audit("Servers", "UpdateServer", "", "serverId")]
    public HttpResponseMessage UpdateServer(int serverId, ServerUpdateDto serverUpdate)
    {
      ApiResult<bool> result = _serversTransaction.UpdateServer(serverId, serverUpdate);
      return ProcessResponse(result);
    }
    [HttpGet]
    [Route("{serverId:int}/dotnet-versions", Name = "GetDotNetFrameworkVersions)")]
    public HttpResponseMessage GetDotNetFrameworkVersions(int serverId)
    {
      ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<WindowsServerDotNetVersionDto>>>> result = _serverResourcesReportTransaction.GetDotNetFrameworkVersions(serverId);
      // The result is mapped directly: Success gives 200 and anything else gives 500. Message and
      // Data pass through either way. Unlike the routes above, these report routes only require an
      // int, so 0 or negative ids reach the transaction.
      ApiResponse response = new ApiResponse(result.Success ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.InternalServerError, result.Message, result.Data);
      return GetResponse(response);
    }
    [HttpGet]
    [Route("{serverId:int}/server-usage/processor", Name = "GetProcessorUsageSummary)")]
    public HttpResponseMessage GetProcessorUsageSummary(int serverId)
    {
      ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<PerfCounterValuesDto>>>> result = _serverResourcesReportTransaction.GetProcessorUsageSummary(serverId);
      // Follows the same 200/500 mapping as the .NET versions report, applied to processor counter
      // values.
      ApiResponse response = new ApiResponse(result.Success ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.InternalServerError, result.Message, result.Data);
      return GetResponse(response);
    }


    [HttpGet]
    [Route("{serverId:int}/server-usage/ram", Name = "GetRamUsageSummary)")]
    public HttpResponseMessage GetUsageSummary(int serverId)
    {
      // The method name is GetUsageSummary, but the route and transaction call are for RAM usage.
      ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<PerfCounterValuesDto>>>> result = _serverResourcesReportTransaction.GetRamUsageSummary(serverId);
      ApiResponse response = new ApiResponse(result.Success ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.InternalServerError, result.Message, result.Data);
      return GetResponse(response);
    }
    [HttpGet]
    [Route("{serverId:int}/server-summary", Name = "GetServerSummary)")]

    public HttpResponseMessage GetServerSummary(int serverId)
    {
      // Follows the same status mapping as the other reports. The payload is a system summary
      // wrapper rather than a paged result.
      ApiResult<ResourceReportPagedResultDto<SystemSummaryDto<ListResultDto<PerfCounterValuesDto>>>> result = _serverResourcesReportTransaction.GetServerSummary(serverId);
      ApiResponse response = new ApiResponse(result.Success ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.InternalServerError, result.Message, result.Data);
      return GetResponse(response);
    }
    [HttpPut]
    [Route("{serverId:int}/restart", Name = "RestartServer)")]
    public HttpResponseMessage RestartServer(int serverId)
    {
      // Restart is exposed as a PUT on the server's restart sub-resource. The boolean outcome goes
      // through ProcessResponse like the other server writes.
      ApiResult<bool> result = _serversTransaction.RestartServer(serverId);
      return ProcessResponse(result);
    }
  }

}
