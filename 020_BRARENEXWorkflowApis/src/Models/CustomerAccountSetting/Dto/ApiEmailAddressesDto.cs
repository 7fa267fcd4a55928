/*
 * Built from three email address values and one further string argument.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ApiEmailAddressesDto
    {
        public ApiEmailAddressesDto(object emailAddress, object emailAddress2, object emailAddress3, string arg3) { }
    }
}
