using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Resource;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Resources (add-ons) and base OS types. A conditional user id of 0 (an administrator) reaches
    /// every owner's resources, any other id only those of its tree.
    /// </summary>
    public partial interface IResourceTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.GetResult Get(int arg0, int apiUserProfileId);
        List<AddUpdateResourceDto> GetAllResources(ResourceSearchDto searchDto, int conditionalApiUserId);
        AddUpdateResourceDto AddResource(AddUpdateResourceDto input, int apiUserId);
        /// <summary>The resource as changed, or null when the user has no such resource.</summary>
        AddUpdateResourceDto UpdateResource(int addonId, AddUpdateResourceDto input, int conditionalApiUserId);
        bool DeleteResource(int addonId, int conditionalApiUserId);
        AddUpdateResourceDto GetResourceDetails(int addonId, int conditionalApiUserId);
        /// <summary>The base OS types of a component (every component when null).</summary>
        List<BaseOsTypeDto> GetBaseOsTypes(string componentName, BaseOsSearchDto searchDto);
        BaseOsTypeDto GetBaseOsTypeDetails(int baseOsTypeId);
        BaseOsTypeDto CopyBaseOsType(int baseOsTypeId);
        BaseOsTypeDto EditBaseOsType(int baseOsTypeId, BaseOsTypeDto input);
        /// <summary>Turns the base OS type on when it is off and off when it is on.</summary>
        BaseOsTypeDto EnableDisableBaseOsType(int baseOsTypeId);
        bool DeleteBaseOsType(int baseOsTypeId);
        /// <summary>
        /// What a user can add a machine of the platform ("Azure", "Amazon", null: the panel's own
        /// host servers) with: the host servers and their data stores, the enabled base OS types and
        /// the active resources.
        /// </summary>
        object GetSettingsForAddingVm(int userId, string platform, int organizationId);
    }
}
