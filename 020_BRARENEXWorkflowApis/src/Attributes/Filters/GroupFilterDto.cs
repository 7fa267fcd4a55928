/*
 * Plain settable data with no logic; DelegatedGrants and AccessiblePlaces start null until
 * assigned, so readers must check them before use.
 */
namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public partial class GroupFilterDto
    {
        public int ConditionalApiUserId { get; set; }
        public int ApiUserId { get; set; }
        public System.Collections.Generic.List<string> DelegatedGrants { get; set; }
        public bool AllAccess { get; set; }
        public System.Collections.Generic.List<int> AccessiblePlaces { get; set; }
        public bool ParentOrganizationPermission { get; set; }
    }
}
