/*
 * An id with a name, an email address and a provider type, the type kept as a plain string.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ProviderDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        public string ProviderType { get; set; }
    }
}
