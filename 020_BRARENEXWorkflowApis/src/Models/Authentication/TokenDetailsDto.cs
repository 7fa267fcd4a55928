using System;

namespace BRARENEX.Workflow.Apis.Models.Authentication
{
    /// <summary>
    /// What the token transaction knows of an issued token and its owner.
    /// </summary>
    public class TokenDetailsDto
    {
        public string Token { get; set; }
        public int ApiUserId { get; set; }
        public string UserName { get; set; }
        public int RoleId { get; set; }
        public int? OrganizationId { get; set; }
        public bool IsDefaulter { get; set; }
        public DateTime ExpiresOn { get; set; }
    }
}
