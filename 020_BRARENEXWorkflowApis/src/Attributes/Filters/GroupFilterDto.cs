namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public partial class GroupFilterDto
    {
        public object ConditionalApiUserId { get; set; }
        public object ApiUserId { get; set; }
        public object DelegatedGrants { get; set; }
        public bool AllAccess { get; set; }
        public object AccessiblePlaces { get; set; }
        public object ParentOrganizationPermission { get; set; }
    }
}
