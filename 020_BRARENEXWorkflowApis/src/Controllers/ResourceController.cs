namespace BRARENEX.Workflow.Apis.Controllers
{
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    using AutoMapper;

    using BRARENEX.Workflow.Apis.Attributes.Filters;
    using BRARENEX.Workflow.Apis.Models.Resource;
    using BRARENEX.Workflow.Apis.Transactions.Interfaces;

    /// <summary>
    /// Every action here inherits the "addons" prefix and the ValidateRights filter, unless its
    /// route starts with "~/", which replaces the prefix with an absolute path.
    /// </summary>
    [RoutePrefix("addons")]
    [ValidateRights]
    public class ResourceController : BaseController
    {
        /// <summary>
        /// All five dependencies are assigned once in the constructor and never reassigned, so the
        /// controller holds no other state between calls.
        /// </summary>
        private readonly IResourceTransaction resTrans;

        private readonly IUserPermissionsTransaction userPermissionsTransaction;

        private readonly IItemRecurringDurationsTransaction itemRecurringDurationsTransaction;

        private readonly IRecurringDurationsTransaction recurringDurationsTransaction;

        private readonly IServersTransaction serversTransaction;

        /// <summary>
        /// The container resolves these constructor arguments; adding a dependency here also
        /// requires it to be registered there.
        /// </summary>
        public ResourceController(
            IResourceTransaction resTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IItemRecurringDurationsTransaction itemRecurringDurationsTransaction,
            IRecurringDurationsTransaction recurringDurationsTransaction,
            IServersTransaction serversTransaction)
        {
            this.resTrans = resTransaction;
            this.userPermissionsTransaction = userPermTransaction;
            this.itemRecurringDurationsTransaction = itemRecurringDurationsTransaction;
            this.recurringDurationsTransaction = recurringDurationsTransaction;
            this.serversTransaction = serversTransaction;
        }

        /// <summary>
        /// Method to retrieve all resources for listing
        /// </summary>
        /// <param name="searchDto">'ResourceSearchDto' instance as input</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [ValidateModel]
        [Route]
        public HttpResponseMessage GetAllResources([FromUri] ResourceSearchDto searchDto)
        {
            return CreateResponse(HttpStatusCode.OK, resTrans.GetAllResources(searchDto ?? new ResourceSearchDto(), ConditionalApiUserId));
        }

        /// <summary>
        /// Method to add a new resource addon
        /// </summary>
        /// <param name="input">'AddUpdateResourceDto' instance as input</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpPost]
        [Route]
        [Audit("Resources", "AddResource", "", "ResourceId")]
        [ValidateModel]
        public HttpResponseMessage AddResource(AddUpdateResourceDto input)
        {
            return CreateResponse(HttpStatusCode.Created, resTrans.AddResource(input, ApiUserId));
        }

        /// <summary>
        /// Method to update a resource
        /// </summary>
        /// <param name="addonId">'addonId' as input</param>
        /// <param name="input">'AddUpdateResourceDto' instance as input</param>
        /// <returns>HttpResponseMessage instance</returns>
        [Route("{addonId:int:min(1)}")]
        [HttpPut]
        [ValidateModel]
        [Audit("Resources", "UpdateResource", "addonId", "")]
        public HttpResponseMessage UpdateResource(int addonId, AddUpdateResourceDto input)
        {
            var resource = resTrans.UpdateResource(addonId, input, ConditionalApiUserId);
            return resource == null ? NotFound() : CreateResponse(HttpStatusCode.OK, resource);
        }

        /// <summary>
        /// Method to delete a resource addon.
        /// </summary>
        /// <param name="addonId">'addonId' as input</param>
        /// <returns>HttpResponseMessage instance</returns>
        [Audit("Resources", "DeleteResource", "addonId", "")]
        [HttpDelete]
        [Route("{addonId:int:min(1)}")]
        public HttpResponseMessage DeleteResource(int addonId)
        {
            return resTrans.DeleteResource(addonId, ConditionalApiUserId) ? ApiResponse("The resource has been deleted.") : NotFound();
        }

        /// <summary>
        /// Method to retrieve resource for editing.
        /// </summary>
        /// <param name="addonId">'addonId' as input</param>
        /// <param name="searchDto">'ResourceSearchDto' instance as input</param>
        /// <returns>HttpResponseMessage instance</returns>
        [Route("{addonId:int:min(1)}", Name = "GetResourceDetails")]
        [HttpGet]
        public HttpResponseMessage GetResourceDetails(int addonId, [FromUri] ResourceSearchDto searchDto)
        {
            var resource = resTrans.GetResourceDetails(addonId, ConditionalApiUserId);
            return resource == null ? NotFound() : CreateResponse(HttpStatusCode.OK, resource);
        }

        /// <summary>
        /// Method to retrieve details relating to resource conditions and component.
        /// </summary>
        /// <param name="componentName">'componentName' filter to retrieve conditions</param>
        /// <param name="searchDto">'BaseOsSearchDto' instance</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("components/{componentName}/properties")]
        public HttpResponseMessage GetBaseOsTypes(string componentName, [FromUri] BaseOsSearchDto searchDto)
        {
            return CreateResponse(HttpStatusCode.OK, resTrans.GetBaseOsTypes(componentName, searchDto));
        }


        /// <summary>
        /// Method to get recurring durations for an item
        /// </summary>
        /// <param name="sourceItemId">'sourceItemId' of the item for which recurring durations needs to be retrieved</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("{sourceItemId:int:min(1)}/recurring-durations")]
        public HttpResponseMessage GetItemRecurringDurations(int sourceItemId)
        {
            var durations = itemRecurringDurationsTransaction.Get(sourceItemId);
            return CreateResponse(durations.IsSuccess ? HttpStatusCode.OK : HttpStatusCode.NoContent, durations);
        }

        /// <summary>
        /// Method to get list of recurring durations
        /// </summary>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("recurring-durations")]
        public HttpResponseMessage GetRecurringDurationList()
        {
            return CreateResponse(HttpStatusCode.OK, new { items = recurringDurationsTransaction.GetRecurringDurationList("Resource", CurrentUser.EntityId, ApiUserId) });
        }

        /// <summary>
        /// Method to retrieve list of base os types
        /// </summary>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("~/virtualization/base-os-types")]
        public HttpResponseMessage GetAllBaseOsTypes()
        {
            return CreateResponse(HttpStatusCode.OK, resTrans.GetBaseOsTypes(null, null));
        }

        /// <summary>
        /// Method to retrieve base os type details
        /// </summary>
        /// <param name="baseOsTypeId">'baseOsTypeId' of the base os type to be retrieved</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("~/virtualization/base-os-types/{baseOsTypeId:int:min(1)}", Name = "GetBaseOsTypeDetails")]
        public HttpResponseMessage GetBaseOsTypeDetails(int baseOsTypeId)
        {
            var baseOsType = resTrans.GetBaseOsTypeDetails(baseOsTypeId);
            return baseOsType == null ? NotFound() : CreateResponse(HttpStatusCode.OK, baseOsType);
        }

        /// <summary>
        /// Method to copy a base os type
        /// </summary>
        /// <param name="baseOsTypeId">'baseOsTypeId' of the base os type to be copied</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpPost]
        [Route("~/virtualization/base-os-types/{baseOsTypeId:int:min(1)}/copy")]
        public HttpResponseMessage CopyBaseOsType(int baseOsTypeId)
        {
            var baseOsType = resTrans.CopyBaseOsType(baseOsTypeId);
            return baseOsType == null ? NotFound() : CreateResponse(HttpStatusCode.Created, baseOsType);
        }

        /// <summary>
        /// Method to edit base os type
        /// </summary>
        /// <param name="baseOsTypeId">'baseOsTypeId' of the base os type to be edited</param>
        /// <param name="input">'BaseOsTypeDto' instance as input</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpPut]
        [Route("~/virtualization/base-os-types/{baseOsTypeId:int:min(1)}")]
        public HttpResponseMessage EditBaseOsType(int baseOsTypeId, BaseOsTypeDto input)
        {
            var baseOsType = resTrans.EditBaseOsType(baseOsTypeId, input);
            return baseOsType == null ? NotFound() : CreateResponse(HttpStatusCode.OK, baseOsType);
        }

        /// <summary>
        /// Method to enable/disable a base os type
        /// </summary>
        /// <param name="baseOsTypeId">'baseOsTypeId' of the base os type to be enabled/disabled</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpPost]
        [Route("~/virtualization/base-os-types/{baseOsTypeId:int:min(1)}/enable-disable")]
        public HttpResponseMessage EnableDisableBaseOsType(int baseOsTypeId)
        {
            var baseOsType = resTrans.EnableDisableBaseOsType(baseOsTypeId);
            return baseOsType == null ? NotFound() : CreateResponse(HttpStatusCode.OK, baseOsType);
        }

        /// <summary>
        /// Method to delete a base os type
        /// </summary>
        /// <param name="baseOsTypeId">'baseOsTypeId' of the base os type to be deleted</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpDelete]
        [Route("~/virtualization/base-os-types/{baseOsTypeId:int:min(1)}")]
        public HttpResponseMessage DeleteBaseOsType(int baseOsTypeId)
        {
            return resTrans.DeleteBaseOsType(baseOsTypeId) ? ApiResponse("The base OS type has been deleted.") : NotFound();
        }

        /// <summary>
        /// Method to retrieve settings for adding a VM (mainly data stores)
        /// </summary>
        /// <param name="userid">'userid' to retrieve servers based on user</param>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("~/virtualization/vm-settings-for-add/{userid:int:min(1)}")]
        public HttpResponseMessage GetSettingsForAddingVm(int userid)
        {
            return CreateResponse(HttpStatusCode.OK, resTrans.GetSettingsForAddingVm(userid, null, 0));
        }

        /// <summary>
        /// Method to retrieve settings for adding a Azure VM
        /// </summary>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("~/office365/{organizationid:int:min(0)}/azure/vm-settings-for-add/{userid:int:min(1)}")]
        public HttpResponseMessage GetAzureSettingsForAddingVm(int organizationid, int userid)
        {
            return CreateResponse(HttpStatusCode.OK, resTrans.GetSettingsForAddingVm(userid, "Azure", organizationid));
        }

        /// <summary>
        /// Method to retrieve settings for adding a Amazon VM
        /// </summary>
        /// <returns>HttpResponseMessage instance</returns>
        [HttpGet]
        [Route("~/amazon/vm-settings-for-add/{userid:int:min(1)}")]
        public HttpResponseMessage GetAmazonSettingsForAddingVm(int userid)
        {
            return CreateResponse(HttpStatusCode.OK, resTrans.GetSettingsForAddingVm(userid, "Amazon", 0));
        }
    }
}
