/*
 * An id with a display name and a system name, all held as unchecked auto-properties.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageDriveTypeDto
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string SystemName { get; set; }
    }
}
