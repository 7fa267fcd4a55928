using System.Linq;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Provider;
using BRARENEX.Workflow.Apis.Models.Website;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Mappers;
using NLog;
using BRARENEX.Workflow.Apis.Models.FtpUser;
using BRARENEX.Workflow.Apis.Models.Common;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action in this controller inherits the class-level rights check, so a new route here
    /// is covered without its own attribute. The prefix makes every route below start with
    /// "websites/".
    /// </summary>
    [RoutePrefix("websites")]
    [ValidateRights]
    public class WebsitesController : BaseController
    {

        #region variables

        /// <summary>
        /// These transaction services are injected through the constructor, so each one is present
        /// only if the container registers an implementation for its interface.
        /// </summary>
        private readonly IWebsitesTransaction _websitesTransaction;
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly IProviderTransaction _providersTransaction;
        private readonly ICustomerSettingTransaction _customerSettingTransaction;
        private readonly IEmailHelperTransaction _emailHelperTransaction;
        private readonly IUserTransaction _userTransaction;
        private readonly IWebServerTransaction _webserverTransaction;
        private readonly IDnsTransaction _dnsTransaction;

        #endregion
        
        #region constructor

        /// <summary>
        /// The container resolves each parameter by interface type, so the order of the parameters
        /// has no effect. Adding a dependency here means the container must be able to resolve it,
        /// or the controller cannot be built.
        /// </summary>
        public WebsitesController(IUserPermissionsTransaction userPermTransaction,IWebsitesTransaction webSiteTransaction, IServersTransaction serversTransaction, IProviderTransaction providersTransaction,ICustomerSettingTransaction customerSettingTransaction,IEmailHelperTransaction emailHelperTransaction,IUserTransaction userTransaction, IWebServerTransaction webserverTransaction, IDnsTransaction dnsTransaction)
        {
            // The parameter order differs from the field order, so each assignment has to be
            // matched by name and not by position.
            _websitesTransaction = webSiteTransaction;
            _serversTransaction = serversTransaction;
            _providersTransaction = providersTransaction;
            _customerSettingTransaction = customerSettingTransaction;
            _emailHelperTransaction = emailHelperTransaction;
            _userPermissionsTransaction = userPermTransaction;
            _userTransaction = userTransaction;
            _webserverTransaction = webserverTransaction;
            _dnsTransaction = dnsTransaction;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Gets all the websites for a customer
        /// </summary>
        /// <param name="websiteSearchDto"></param>
        /// <returns></returns>
        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllWebsites([FromUri] WebsiteSearchDto websiteSearchDto)
        {
            // The search values come from the query string, because a GET request has no body to
            // bind. The model check runs before this body, so an invalid query never reaches it.
            return ProcessResponse(_websitesTransaction.GetWebsites(websiteSearchDto ?? new WebsiteSearchDto()));
        }

        /// <summary>
        /// Adds a new website
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("")]
        [HttpPost]
        [ValidateModel]
        [Audit(controllerName: "websites", actionName: "AddWebsite",keyName:"",keyValue:"input.WebsiteName")]
        public HttpResponseMessage AddWebsite(WebsiteDto input)
        {
            // The WebsiteDto is bound from the request body. The model check runs before this body
            // and the audit attribute.
            return ProcessResponse(_websitesTransaction.AddWebsite(ConditionalApiUserId > 0 ? ConditionalApiUserId : input.OwnerId, input));
        }

        /// <summary>
        /// Gets the website details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}", Name = "GetWebsiteDetails)")]
        [HttpGet]
        public HttpResponseMessage GetWebsiteDetails(int websiteId)
        {
            // The int:min(1) constraint means a value of 0, a negative number or a non-number does
            // not match this route. Such a request never reaches the action.
            return ApiResponse(_websitesTransaction.GetWebsiteDetail(ConditionalApiUserId, websiteId));
        }


        /// <summary>
        /// deletes a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteWebsite", keyName: "websiteId", keyValue: "")]
        public HttpResponseMessage DeleteWebsite(int websiteId)
        {
            // This shares its template with GetWebsiteDetails and EditWebsite. Only the HTTP verb
            // decides which action runs.
            return ProcessResponse(_websitesTransaction.DeleteWebsite(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Starts a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/start")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "StartSite", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage StartSite(int websiteId)
        {
            // The "/start" and "/stop" literals come after the constrained id, so these routes
            // cannot collide with the plain id routes.
            return ProcessResponse(_websitesTransaction.SetWebsiteState(ConditionalApiUserId, websiteId, true));
        }


        /// <summary>
        /// Stops a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/stop")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "StopSite", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage StopSite(int websiteId)
        {
            return ProcessResponse(_websitesTransaction.SetWebsiteState(ConditionalApiUserId, websiteId, false));
        }

        /// <summary>
        /// Gets a list of all websites of a customer
        /// </summary>
        /// <param name="websiteSearchDto"></param>
        /// <returns></returns>
        [Route("system")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllSystemWebsites([FromUri] ImportWebsiteSearchDto websiteSearchDto)
        {
            websiteSearchDto = websiteSearchDto ?? new ImportWebsiteSearchDto();
            // The literal "system" fails the int constraint used on the id routes. Because of
            // that, "websites/system" cannot be read as a website id.
            return ProcessResponse(_websitesTransaction.GetSystemWebsites(websiteSearchDto));
        }

        /// <summary>
        /// Gets the website details
        /// </summary>
        /// <param name="websiteSearchDto"></param>
        /// <returns></returns>


        [Route("system/details")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetSystemWebsiteDetails([FromUri] ImportWebsiteSearchDto websiteSearchDto)
        {
            websiteSearchDto = websiteSearchDto ?? new ImportWebsiteSearchDto();
            // This uses the same search DTO as GetAllSystemWebsites. Only the extra "details"
            // segment tells the two routes apart.
            return ProcessResponse(_websitesTransaction.GetSystemWebsiteDetails(websiteSearchDto));
        }

        /// <summary>
        /// Imports a new website
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("import")]
        [HttpPost]
        [ValidateModel]
        [Audit(controllerName: "Websites", actionName: "ImportWebsite", keyName: "", keyValue: "input.DisplayName")]
        public HttpResponseMessage ImportWebsite(ImportWebsiteDto input)
        {
            // Import is a POST to the literal "import" segment. This segment is not confused with
            // the id routes for the same reason as "system".
            return ProcessResponse(_websitesTransaction.ImportWebsite(ConditionalApiUserId > 0 ? ConditionalApiUserId : input.OwnerId, input));
        }

        /// <summary>
        /// Imports a new website
        /// </summary>
        /// <param name="websiteId">Website ID</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/transfer")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "Websites", actionName: " ", keyName: "TransferWebsite", keyValue: "websiteId")]
        public HttpResponseMessage TransferWebsite(int websiteId, TransferWebsiteDto input)
        {
            // The websiteId comes from the route and the TransferWebsiteDto comes from the body.
            // Both are bound for the same request.
            return ProcessResponse(_websitesTransaction.TransferWebsite(ConditionalApiUserId, websiteId, input.NewOwnerId));
        }

        /// <summary>
        /// Enables the website stats on a customer website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/stats/enable")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "EnableStats", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage EnableStats(int websiteId)
        {
            // Enabling and disabling stats are separate PUT routes with no body, so the literal
            // path segment alone selects the action.
            return ProcessResponse(_websitesTransaction.SetWebsiteStats(ConditionalApiUserId, websiteId, true));
        }

        /// <summary>
        /// Disables the website stats on a customer website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/stats/disable")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "DisableStats", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage DisableStats(int websiteId)
        {
            // This mirrors EnableStats. Only the trailing segment differs.
            return ProcessResponse(_websitesTransaction.SetWebsiteStats(ConditionalApiUserId, websiteId, false));
        }

        /// <summary>
        /// Gets the website stats on a customer website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/stats/view")]
        [HttpGet]
        public HttpResponseMessage ViewStats(int websiteId)
        {
            // This is a GET with no model validation, because its only input is the constrained
            // route id.
            return ProcessResponse(_websitesTransaction.GetWebsiteStatsUrl(ConditionalApiUserId, websiteId));
        }

        #region Shared SSL 

        /// <summary>
        /// Adds a shared SSL for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/shared-ssl")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "websites", actionName: "AddSharedSsl", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage AddSharedSsl(int websiteId, SslDto input)
        {
            // The shared-ssl POST and GET share one template and are told apart only by the verb.
            return ProcessResponse(_websitesTransaction.AddSharedSsl(ConditionalApiUserId, websiteId, input));
        }

        /// <summary>
        /// Deletes a shared SSL for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="sslId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/shared-ssl/{sslId:int:min(1)}")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteSharedSsl", keyName: "sslId", keyValue: "")]
        public HttpResponseMessage DeleteSharedSsl(int websiteId, int sslId)
        {
            // Both ids in this route must be 1 or more for the route to match.
            return ProcessResponse(_websitesTransaction.DeleteSharedSsl(ConditionalApiUserId, websiteId, sslId));
        }

        /// <summary>
        /// Gets all shared SSL for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/shared-ssl")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllSharedSsls(int websiteId)
        {
            // The model check here only sees the constrained route id, because no DTO is bound on
            // a GET without [FromUri].
            return ProcessResponse(_websitesTransaction.GetSharedSsls(ConditionalApiUserId, websiteId));
        }

        #endregion
        #region ssl
        /// <summary>
        /// Adds a dedicated SSL to the website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/dedicated-ssl")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "websites", actionName: "AddDedicatedSsl", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage AddDedicatedSsl(int websiteId, DedicatedSslDto input)
        {
            // The dedicated-ssl POST and DELETE share one template. The DELETE takes no
            // certificate id, so it acts on the website as a whole.
            return ProcessResponse(_websitesTransaction.AddDedicatedSsl(ConditionalApiUserId, websiteId, input));
        }


        /// <summary>
        /// Generated the SSL for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/dedicated-ssl/csr")]
        [ValidateModel]
        [Audit(controllerName: "websites", actionName: "GenerateCSR", keyName: "", keyValue: "websiteId")]
        [HttpPost]
        public HttpResponseMessage GenerateCSR(int websiteId, CSRDto input)
        {
            // The "csr" literal gives CSR generation its own POST path. Without it, this action
            // would be ambiguous with AddDedicatedSsl.
            return ProcessResponse(_websitesTransaction.GenerateCsr(ConditionalApiUserId, websiteId, input));
        }


        /// <summary>
        /// Deletes a dedicated SSL for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/dedicated-ssl")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteDedicatedSsl", keyName: "websiteId", keyValue: "")]
        public HttpResponseMessage DeleteDedicatedSsl(int websiteId)
        {
            // This takes no SSL id, unlike DeleteSharedSsl. The route holds only the website id.
            return ProcessResponse(_websitesTransaction.DeleteDedicatedSsl(ConditionalApiUserId, websiteId));
        }

        #endregion

        /// <summary>
        /// Updates the IP address for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ipaddress")]
        [ValidateModel]
        [Audit(controllerName: "websites", actionName: "UpdateIPAddress", keyName: "", keyValue: "websiteId")]
        [HttpPut]
        public HttpResponseMessage UpdateIPAddress(int websiteId, IPAddressDto input)
        {
            // The IPAddressDto is bound from the body and validated before the action runs.
            return ProcessResponse(_websitesTransaction.UpdateIpAddress(ConditionalApiUserId, websiteId, input.IpAddress));
        }


        /// <summary>
        /// Edits a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}")]
        [Audit(controllerName: "websites", actionName: "EditWebsite", keyName: "", keyValue: "websiteId")]
        [HttpPut]
        public HttpResponseMessage EditWebsite(int websiteId, WebsiteUpdateDto input)
        {
            // This PUT shares its template with the website GET and DELETE. Unlike the other
            // writes, it has no model validation attribute.
            return ProcessResponse(_websitesTransaction.EditWebsite(ConditionalApiUserId, websiteId, input ?? new WebsiteUpdateDto()));
        }

        /// <summary>
        /// Adds a new Parked Domain
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/parked-domains")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "Websites", actionName: "AddParkedDomain", keyName: "", keyValue: "input.ParkedDomainName")]
        public HttpResponseMessage AddParkedDomain(int websiteId, ParkedDomainDto input)
        {
            // The parked-domain POST and GET share one template, split by verb.
            return ProcessResponse(_websitesTransaction.AddParkedDomain(ConditionalApiUserId, websiteId, input));
        }


        /// <summary>
        /// Gets all parked domains
        /// </summary> 
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/parked-domains")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllParkedDomains(int websiteId)
        {
            // The model check only sees the route id here.
            return ProcessResponse(_websitesTransaction.GetParkedDomains(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Deletes a parked domain
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="parkedDomainId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/parked-domains/{parkedDomainId:int:min(1)}")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteParkedDomain", keyName: "parkedDomainId", keyValue: "")]
        public HttpResponseMessage DeleteParkedDomain(int websiteId, int parkedDomainId)
        {
            // Both the website id and the parked domain id must be positive for the route to
            // match.
            return ProcessResponse(_websitesTransaction.DeleteParkedDomain(ConditionalApiUserId, websiteId, parkedDomainId));
        }


        #region Host Header

        /// <summary>
        /// Adds a new host header
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/host-headers")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "Websites", actionName: "AddHostHeader", keyName: "", keyValue: "input.HostHeaderName")]
        public HttpResponseMessage AddHostHeader(int websiteId, HostHeaderDto input)
        {
            // The host header POST and GET share one template, split by verb.
            return ProcessResponse(_websitesTransaction.AddHostHeader(ConditionalApiUserId, websiteId, input));
        }

        /// <summary>
        /// Gets all host headers for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/host-headers")]
        [HttpGet]
        public HttpResponseMessage GetAllHostHeaders(int websiteId)
        {
            // This is a GET with no model validation, because its only input is the constrained
            // route id.
            return ProcessResponse(_websitesTransaction.GetHostHeaders(ConditionalApiUserId, websiteId));
        }



        /// <summary>
        /// Deletes a host header for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="hostHeaderName"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/host-headers/{hostHeaderName}")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteParkedDomain", keyName: "", keyValue: "input.HostHeaderName")]
        public HttpResponseMessage DeleteHostHeader(int websiteId, string hostHeaderName)
        {
            // The host header name is an unconstrained string segment, so any text with no slash
            // matches it. There is no numeric check as there is on the id routes.
            return ProcessResponse(_websitesTransaction.DeleteHostHeader(ConditionalApiUserId, websiteId, hostHeaderName));
        }

        #endregion Hoster Header


        #region VirtualDirectory
        /// <summary>
        /// Adds a new virtual directory
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/virtual-directories")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "Websites", actionName: "AddVirtualDirectory", keyName: "", keyValue: "input.VirtualDirectoryName")]
        public HttpResponseMessage AddVirtualDirectory(int websiteId, VirtualDirectoryDto input)
        {
            // The POST adds and the PUT updates, both on the same template with the same DTO. Only
            // the verb separates them.
            return ProcessResponse(_websitesTransaction.SaveVirtualDirectory(ConditionalApiUserId, websiteId, input, true));
        }

        /// <summary>
        /// Updates a virtual directory
        /// </summary> 
        /// <param name="websiteId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/virtual-directories")]
        [ValidateModel]
        [HttpPut]
        [Audit(controllerName: "Websites", actionName: "AddVirtualDirectory", keyName: "", keyValue: "input.VirtualDirectoryName")]
        public HttpResponseMessage UpdateVirtualDirectory(int websiteId, VirtualDirectoryDto input)
        {
            // This takes the same VirtualDirectoryDto as AddVirtualDirectory. The directory to
            // update is identified from the body, not from the route.
            return ProcessResponse(_websitesTransaction.SaveVirtualDirectory(ConditionalApiUserId, websiteId, input, false));
        }


        /// <summary>
        /// Gets all the virtual directories for a website
        /// </summary>        
        /// /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/virtual-directories")]
        [HttpGet]
        public HttpResponseMessage GetAllVirtualDirectories(int websiteId)
        {
            // This is a GET with no model validation, because its only input is the constrained
            // route id.
            return ProcessResponse(_websitesTransaction.GetVirtualDirectories(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Gets the virtual directory details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="virtualDirectoryName"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/virtual-directories/vdName/{virtualDirectoryName}")]
        [HttpGet]
        public HttpResponseMessage GetVirtualDirectoryDetails(int websiteId, string virtualDirectoryName)
        {
            // The literal "vdName" segment comes before the free-text name. Because of it, a
            // directory name cannot be taken for another sub-route such as "change-password".
            return ProcessResponse(_websitesTransaction.GetVirtualDirectory(ConditionalApiUserId, websiteId, virtualDirectoryName));
        }

        /// <summary>
        /// Deletes a virtual directory
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="virtualDirectoryName"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/virtual-directories/vdName/{virtualDirectoryName}")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteVirtualDirectory", keyName: "", keyValue: "virtualDirectoryName")]
        public HttpResponseMessage DeleteVirtualDirectory(int websiteId, string virtualDirectoryName)
        {
            // This shares its template with GetVirtualDirectoryDetails and is told apart by the
            // DELETE verb.
            return ProcessResponse(_websitesTransaction.DeleteVirtualDirectory(ConditionalApiUserId, websiteId, virtualDirectoryName));
        }

        #endregion


        #region SYSUSER

        /// <summary>
        /// Changes the password of a system user
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/virtual-directories/change-password")]
        [ValidateModel]
        [HttpPut]
        [Audit(controllerName: "Websites", actionName: "ChangeSysUserPassword", keyName: "websiteId", keyValue: "")]
        public HttpResponseMessage ChangeSysUserPassword(int websiteId, SysUserChangePasswordDto input)
        {
            // The path sits under "virtual-directories", but the literal "change-password" differs
            // from "vdName". This keeps it from matching the directory name routes.
            return ProcessResponse(_websitesTransaction.ChangeSystemUserPassword(ConditionalApiUserId, websiteId, input.Password));
        }
        #endregion

        /// <summary>
        /// Gets the application pools list
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/app-pools")]
        [HttpGet]
        public HttpResponseMessage GetApplicationPool(int websiteId)
        {
            // This lists the pools for the website given by the route id.
            return ProcessResponse(_websitesTransaction.GetApplicationPools(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Gets an application pool details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="appPoolName"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/app-pools/{appPoolName}")]
        [HttpGet]
        public HttpResponseMessage GetApplicationPoolDetails(int websiteId, string appPoolName)
        {
            // The pool name is an unconstrained string segment, so it matches any single path
            // segment.
            return ProcessResponse(_websitesTransaction.GetApplicationPool(ConditionalApiUserId, websiteId, appPoolName));
        }

        /// <summary>
        /// Updates the application pool details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/app-pools")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "Websites", actionName: "UpdateApplicationPoolDetails", keyName: "", keyValue: "input.ApplicationPoolName")]
        public HttpResponseMessage UpdateApplicationPoolDetails(int websiteId, ApplicationPoolDto input)
        {
            // The pool details are updated with a POST to the list path. The pool is identified
            // from the body.
            return ProcessResponse(_websitesTransaction.UpdateApplicationPool(ConditionalApiUserId, websiteId, input));
        }

        /// <summary>
        /// Recycles an application pool
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="appPoolName"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/app-pools/{appPoolName}/recycle")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "RecycleApplicationPool", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage RecycleApplicationPool(int websiteId, string appPoolName)
        {
            // The "recycle" literal follows the pool name, so this route needs one more segment
            // than GetApplicationPoolDetails.
            return ProcessResponse(_websitesTransaction.RecycleApplicationPool(ConditionalApiUserId, websiteId, appPoolName));
        }

        /// <summary>
        /// Gets the application pool process details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="appPoolName"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/app-pools/{appPoolName}/process-info", Name = "GetApplicationPoolProcessInfo")]
        [HttpGet]
        public HttpResponseMessage GetApplicationPoolProcessInfo(int websiteId, string appPoolName)
        {
            // This route is named, so it can be targeted by name when a link is built.
            return ProcessResponse(_websitesTransaction.GetApplicationPool(ConditionalApiUserId, websiteId, appPoolName));
        }

        /// <summary>
        /// Save Url redirect settings
        /// </summary>
        /// <param name="input"></param>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/url-redirection")]
        [ValidateModel]
        [Audit(controllerName: "Websites", actionName: "SaveURLRedirectionSettings", keyName: "input.WebsiteId", keyValue: "")]
        [HttpPost]
        public HttpResponseMessage SaveUrlRedirectionSettings(int websiteId, UrlRedirectionDto input)
        {
            // The redirection POST and GET share one template, split by verb.
            return ProcessResponse(_websitesTransaction.SaveUrlRedirection(ConditionalApiUserId, websiteId, input));
        }

        /// <summary>
        /// Gets the URL (Website) Redirection Settings
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/url-redirection", Name = "GetURLRedirectionSettings)")]
        [HttpGet]
        public HttpResponseMessage GetUrlRedirectionSettings(int websiteId)
        {
            // The route name is the lookup key for link generation. Renaming it affects every
            // lookup that uses the current string.
            return ProcessResponse(_websitesTransaction.GetUrlRedirection(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Saves the website access permissions settings
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("{websiteId:int:min(1)}/access-permissions")]
        [Audit(controllerName: "Websites", actionName: "SaveAccessPermissionsSettings", keyName: "input.WebsiteId", keyValue: "")]
        [ValidateModel]
        public HttpResponseMessage SaveAccessPermissionsSettings(int websiteId, AccessPermissionDto input)
        {
            // The access permissions POST and GET share one template, split by verb.
            return ProcessResponse(_websitesTransaction.SaveAccessPermissions(ConditionalApiUserId, websiteId, input));
        }


        /// <summary>
        /// Gets the website access permissions settings
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/access-permissions", Name = "GetAccessPermissionsSettings)")]
        [HttpGet]
        public HttpResponseMessage GetAccessPermissionsSettings(int websiteId)
        {
            // The route name is the lookup key for link generation, as with the other named GET
            // routes.
            return ProcessResponse(_websitesTransaction.GetAccessPermissions(ConditionalApiUserId, websiteId));
        }


        /// <summary>
        /// Updates the custom errors on a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/custom-errors")]
        [ValidateModel]
        [Audit(controllerName: "Websites", actionName: "UpdateCustomErrors", keyName: "input.WebsiteId", keyValue: "")]
        [HttpPost]
        public HttpResponseMessage UpdateCustomErrors(int websiteId, CustomErrorDto input)
        {
            // Custom errors are saved with a POST to the same path the GET reads from.
            return ProcessResponse(_websitesTransaction.UpdateCustomError(ConditionalApiUserId, websiteId, input));
        }


        /// <summary>
        /// Gets the website custom errors
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/custom-errors", Name = "GetCustomErrorsList)")]
        [HttpGet]
        public HttpResponseMessage GetCustomErrorsList(int websiteId)
        {
            // The route name is the lookup key for link generation.
            return ProcessResponse(_websitesTransaction.GetCustomErrors(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Adds a new FTP user
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "FtpUsers", actionName: "AddFtpUser", keyName: "", keyValue: "input.DisplayName")]
        public HttpResponseMessage AddFtpUser(int websiteId, FtpUserDto input)
        {
            // The FTP users POST and GET share one template, split by verb.
            return ProcessResponse(_websitesTransaction.AddFtpUser(ConditionalApiUserId, websiteId, input));
        }



        /// <summary>
        /// Gets the list of all FTP user for a site
        /// </summary>        
        /// <param name="websiteId"></param>
        /// <param name="searchDto"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListAllFtpUsers(int websiteId, [FromUri] FtpUserSearchDto searchDto)
        {
            // The search criteria come from the query string. The model check runs on them before
            // this body.
            return ProcessResponse(_websitesTransaction.GetFtpUsers(ConditionalApiUserId, websiteId, searchDto ?? new FtpUserSearchDto()));
        }

        /// <summary>
        /// Gets the FTP user details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ftpUserId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users/{ftpUserId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetFtpUserDetail(int websiteId, int ftpUserId)
        {
            // This shares its template with UpdateFtpUserPassword and DeleteFtpUser. Only the verb
            // selects among them.
            return ProcessResponse(_websitesTransaction.GetFtpUser(ConditionalApiUserId, websiteId, ftpUserId));
        }
        /// <summary>
        /// Updates the FTP user status
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ftpUserId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users/{ftpUserId:int:min(1)}/status")]
        [ValidateModel]
        [HttpPut]
        [Audit(controllerName: "FtpUser", actionName: "UpdateFtpUser", keyName: "", keyValue: "")]
        public HttpResponseMessage UpdateFtpUserStatus(int websiteId, int ftpUserId, UpdateFtpUserStatusDto input)
        {
            // The "status" literal separates this PUT from the password PUT on the bare FTP user
            // path.
            return ProcessResponse(_websitesTransaction.UpdateFtpUser(ConditionalApiUserId, websiteId, ftpUserId, enabled: input.Enabled));
        }


        /// <summary>
        /// Updates the password for a FTP user
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ftpUserId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users/{ftpUserId:int:min(1)}")]
        [ValidateModel]
        [HttpPut]
        [Audit(controllerName: "FtpUser", actionName: "UpdateFtpUserPassword", keyName: "", keyValue: "")]
        public HttpResponseMessage UpdateFtpUserPassword(int websiteId, int ftpUserId, UpdateFtpUserPasswordDto input)
        {
            // This PUT uses the bare FTP user path. The status and permissions updates each need a
            // trailing literal segment.
            return ProcessResponse(_websitesTransaction.UpdateFtpUser(ConditionalApiUserId, websiteId, ftpUserId, password: input.Password));
        }

        /// <summary>
        /// Updates the FTP user permission
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ftpUserId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users/{ftpUserId:int:min(1)}/permissions")]
        [ValidateModel]
        [Audit(controllerName: "FtpUser", actionName: "UpdateFtpUserPermission", keyName: "", keyValue: "")]
        [HttpPut]
        public HttpResponseMessage UpdateFtpUserPermission(int websiteId, int ftpUserId, UpdateFtpUserPermissionDto input)
        {
            // The "permissions" literal separates this PUT from the other FTP user PUTs.
            return ProcessResponse(_websitesTransaction.UpdateFtpUser(ConditionalApiUserId, websiteId, ftpUserId, permission: input));
        }
        /// <summary>
        /// Deletes a FTP user
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ftpUserId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/ftp-users/{ftpUserId:int:min(1)}")]
        [HttpDelete]
        [Audit(controllerName: "FtpUser", actionName: "DeleteFtpUser", keyName: "ftpUserId", keyValue: "")]
        public HttpResponseMessage DeleteFtpUser(int ftpUserId)
        {
            // The route still requires a positive websiteId to match, but no parameter receives
            // it. Only ftpUserId reaches this method.
            return ProcessResponse(_websitesTransaction.DeleteFtpUser(ConditionalApiUserId, ftpUserId));
        }

        /// <summary>
        /// Gets the dotnet installed versions for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="vdirName"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/dotnetversions")]
        [HttpGet]
        public HttpResponseMessage GetDotNetInstalledVersions(int websiteId, [FromUri] string vdirName = "")
        {
            // The vdirName defaults to an empty string, so the query value is optional. A request
            // without it still binds.
            return ProcessResponse(_websitesTransaction.GetDotNetVersions(ConditionalApiUserId, websiteId, vdirName));
        }

        /// <summary>
        /// Updates the scripting for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>
        /// <param name="scriptingType"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/scripting/{scriptingType}")]
        [ValidateModel]
        [Audit(controllerName: "websites", actionName: "Scripting", keyName: "", keyValue: "websiteId")]
        [HttpPut]
        public HttpResponseMessage Scripting(int websiteId, ScriptingInputModel input, string scriptingType)
        {
            // The scriptingType is a free-text route segment and the model is read from the body.
            // Any segment text matches this route.
            return ProcessResponse(_websitesTransaction.SetScripting(ConditionalApiUserId, websiteId, scriptingType, input));
        }

        /// <summary>
        /// Recycles a website application pool
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/app-pools-recycle")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "RecycleApplicationPool", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage RecycleWebsiteApplicationPool(int websiteId)
        {
            // This uses a separate "app-pools-recycle" segment, so it does not clash with the
            // "app-pools/{appPoolName}" routes. It takes no pool name.
            return ProcessResponse(_websitesTransaction.RecycleApplicationPool(ConditionalApiUserId, websiteId, null));
        }

        /// <summary>
        /// Restores the default for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/restore-default")]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "RestoreDefault", keyName: "", keyValue: "websiteId")]
        public HttpResponseMessage RestoreDefault(int websiteId)
        {
            // This PUT carries no body, so the route id is its only input.
            return ProcessResponse(_websitesTransaction.RestoreDefaultSettings(ConditionalApiUserId, websiteId));
        }


        /// <summary>
        /// Gets the system users for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/system-users")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetSystemUsers(int websiteId)
        {
            // The model check here only sees the constrained route id.
            return ProcessResponse(_websitesTransaction.GetSystemUsers(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Adds a new cronjob on a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="input"></param>        
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/cronjob")]
        [ValidateModel]
        [HttpPost]
        [Audit(controllerName: "Websites", actionName: "AddCronJob", keyName: "websiteId", keyValue: "")]
        public HttpResponseMessage AddCronJob(int websiteId, CronJobDto input)
        {
            // The cronjob POST and GET share one template, split by verb.
            return ProcessResponse(_websitesTransaction.SaveCronJob(ConditionalApiUserId, websiteId, 0, input));
        }

        /// <summary>
        /// Gets all cronjobs for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/cronjob")]
        [HttpGet]
        public HttpResponseMessage GetAllCronJobs(int websiteId)
        {
            // This is a GET with no model validation, because its only input is the constrained
            // route id.
            return ProcessResponse(_websitesTransaction.GetCronJobs(ConditionalApiUserId, websiteId));
        }

        /// <summary>
        /// Deletes a cronjob from a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="cronJobId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/cronjob/{cronJobId:int:min(1)}")]
        [HttpDelete]
        [Audit(controllerName: "websites", actionName: "DeleteCronJob", keyName: "cronJobId", keyValue: "")]
        public HttpResponseMessage DeleteCronJob(int websiteId, int cronJobId)
        {
            // The cronjob DELETE, PUT and GET share one template with two positive ids. The verb
            // selects among them.
            return ProcessResponse(_websitesTransaction.DeleteCronJob(ConditionalApiUserId, websiteId, cronJobId));
        }

        /// <summary>
        /// Updates a cronjob for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="cronJobId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/cronjob/{cronJobId:int:min(1)}")]
        [ValidateModel]
        [HttpPut]
        [Audit(controllerName: "websites", actionName: "UpdateCronJob", keyName: "cronJobId", keyValue: "")]
        public HttpResponseMessage UpdateCronJob(int websiteId, int cronJobId, CronJobDto input)
        {
            // The job to update is identified by the route id. The body carries the new values.
            return ProcessResponse(_websitesTransaction.SaveCronJob(ConditionalApiUserId, websiteId, cronJobId, input));
        }

        /// <summary>
        /// Gets the cronjob details for a website
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="cronJobId"></param>
        /// <returns></returns>
        [Route("{websiteId:int:min(1)}/cronjob/{cronJobId:int:min(1)}", Name = "GetCronJobDetails)")]
        [HttpGet]
        public HttpResponseMessage GetCronJobDetails(int websiteId, int cronJobId)
        {
            // The route name is the lookup key for link generation.
            return ProcessResponse(_websitesTransaction.GetCronJob(ConditionalApiUserId, websiteId, cronJobId));
        }

        #endregion

    }
}
