/*
 * Exposes HTTP endpoints that query Exchange environments for callers who pass the rights check.
 * The POST actions take connection settings from the body and map them to ExchangeSettings with
 * the static AutoMapper instance. They then hand those settings to the Exchange transaction, and
 * most of them call CheckConnection first, so a failing connection stops the request before any
 * data is fetched. The GET actions look up stored servers or settings by a server role id and
 * reshape the results for the response. The controller keeps no state beyond the two injected
 * transactions.
 */
using AutoMapper;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ServerDtoV2 = BRARENEX.Workflow.Apis.Models.Servers.ServerDto;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("exchange-server")]
    [ValidateRights]
    public class ExchangeServerController : BaseController
    {
        private readonly IExchangeServerTransaction _exchangeServerTransaction;
        private readonly IServersTransaction _serverTransaction;

        public ExchangeServerController(IExchangeServerTransaction exchangeServerTransaction, IServersTransaction serversTransaction)
        {
            _exchangeServerTransaction = exchangeServerTransaction;
            _serverTransaction = serversTransaction;
        }

        [HttpPost]
        [Route("connect", Name = "CheckExchangeServerConnectivity")]
        public HttpResponseMessage CheckConnection(ExchangeSettingsDto exchangeSettings)
        {
            var server = Mapper.Map<ExchangeSettingsDto, ExchangeSettings>(exchangeSettings);
            _exchangeServerTransaction.CheckConnection(server);

            // The success status is built as soon as CheckConnection returns, so a failed check
            // can only surface as an exception thrown from that call.
            var statusDto = CreateStatus(200, "Success", "");
            return HttpStatus<StatusDto>(HttpStatusCode.OK, statusDto);
        }

        [HttpPost]
        [Route("domaincontrollers", Name = "GetExchangeDomainControllers")]
        public HttpResponseMessage GetExchangeDomainControllers(ExchangeSettingsDto exchangeSettings)
        {
            var settings = Mapper.Map<ExchangeSettingsDto, ExchangeSettings>(exchangeSettings);
            // This action calls GetDomainControllers directly, without the separate
            // CheckConnection call the other POST actions make.
            var controllers = _exchangeServerTransaction.GetDomainControllers(settings);

            return HttpStatus<VmDomainController[]>(HttpStatusCode.OK, controllers.ToArray());
        }

        [HttpPost]
        [Route("servers", Name = "GetExchangeServers")]
        public HttpResponseMessage GetExchangeServers(ExchangeSettingsDto exchangeSettings)
        {
            var settings = Mapper.Map<ExchangeSettingsDto, ExchangeSettings>(exchangeSettings);
            _exchangeServerTransaction.CheckConnection(settings);
            // Only the first returned server is used; if the transaction returns none,
            // FirstOrDefault yields null, and that null is what gets mapped and returned.
            var exchangeServers = _exchangeServerTransaction.GetExchangeServers(settings).FirstOrDefault();
            var exchangeServersDto = Mapper.Map<VmExchangeServer, ExchangeServerDto>(exchangeServers);

            return HttpStatus<ExchangeServerDto>(HttpStatusCode.OK, exchangeServersDto);
        }

        [HttpPost]
        [Route("public-folder-servers", Name = "GetExchangePublicFolderServers")]
        public HttpResponseMessage GetExchangePublicFolderServers(ExchangeSettingsDto exchangeSettings)
        {
            var server = Mapper.Map<ExchangeSettingsDto, ExchangeSettings>(exchangeSettings);
            _exchangeServerTransaction.CheckConnection(server);

            var exchangePublicFolderMailboxes = _exchangeServerTransaction.GetExchangePublicFolderMailboxes(server);
            // Each mailbox is mapped on its own, and ToList turns the result into a concrete list
            // for the response.
            var exchangePublicFolderMailboxesDto = exchangePublicFolderMailboxes.Select(
                exchangePublicFolderMailbox => Mapper.Map<VmPublicFolderMailbox, PublicFolderMailboxDto>(exchangePublicFolderMailbox)).ToList();

            return HttpStatus<List<PublicFolderMailboxDto>>(HttpStatusCode.OK, exchangePublicFolderMailboxesDto);
        }

        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/servers")]
        public HttpResponseMessage GetExchangeServersEx(int serverRoleId)
        {
            var servers = _exchangeServerTransaction.GetExchangeServers(serverRoleId);
            // Only Id and Name are projected; Select is lazy, so the projection runs only when the
            // result is enumerated.
            var serversDto = servers.Select(item => new { item.Id, item.Name });

            return HttpStatus<object>(HttpStatusCode.OK, serversDto);
        }

        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/mbx-servers")]
        public HttpResponseMessage GetExchangeMbxServers(int serverRoleId)
        {
            var servers = _exchangeServerTransaction.GetExchangeServers(serverRoleId);
            // This is the same lookup as the servers route, but the full records are mapped to the
            // Servers ServerDto and wrapped in an object with a servers property instead of being
            // returned as a bare array.
            var serversDto = Mapper.Map<List<ServerStoreBasDto>, List<ServerDtoV2>>(servers);

            return HttpStatus<object>(HttpStatusCode.OK, new { servers = serversDto });
        }

        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/cas-servers")]
        public HttpResponseMessage GetExchangeCasServers(int serverRoleId)
        {
            var servers = _serverTransaction.GetServersByRoleId(serverRoleId);
            // ServerId and ServerName from the server transaction are renamed to Id and Name,
            // which gives the same JSON shape as the servers route.
            var serversDto = servers.Select(item => new { Id = item.ServerId, Name = item.ServerName });

            return HttpStatus<object>(HttpStatusCode.OK, serversDto);
        }

        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/server-settings")]
        public HttpResponseMessage GetServerMailboxDatabaseSetting(int serverRoleId)
        {
            // The name "MailboxDatabase" is passed along with the role id, and the returned
            // key/value pairs are mapped to PowerShellSettingsDto for the response.
            var settings = _serverTransaction.GetServerSettingsByRole(serverRoleId, "MailboxDatabase");
            var settingsDto = Mapper.Map<List<KeyValue>, List<PowerShellSettingsDto>>(settings);

            return HttpStatus<object>(HttpStatusCode.OK, settingsDto);
        }
    }
}
