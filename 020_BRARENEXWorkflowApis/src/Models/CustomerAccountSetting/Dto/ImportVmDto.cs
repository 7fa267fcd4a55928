/*
 * A plain data holder of ids, a display name, login credentials and a resource assignment type.
 * Every member is an unchecked auto-property, so an unset int stays 0 and an unset string stays
 * null.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ImportVmDto
    {
        public int ServerRegionId { get; set; }
        public int RoleId { get; set; }
        public int Id { get; set; }
        public int OSTemplateId { get; set; }
        public string DisplayName { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
        public string RequestedResourceAssignmentType { get; set; }
        public int ClusterConfigurationId { get; set; }
    }
}
