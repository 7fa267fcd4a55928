/*
 * Adds the policy's name to a Skype Online user policy.
 */
namespace BRARENEX.DAL.Models
{
    public partial class SkypeOnlineUserPolicyDto
    {
        public string PolicyName { get; set; }
    }
}
