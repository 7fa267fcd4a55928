using System;
using System.Collections.Generic;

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
        /// <summary>One of DefaultRoleNames.</summary>
        public int RoleId { get; set; }
        public int? OrganizationId { get; set; }
        /// <summary>The customer (reseller or company) the user belongs to.</summary>
        public int CustomerId { get; set; }
        /// <summary>The permission scopes granted with the token (UserPermissionConstants).</summary>
        public List<string> Scopes { get; set; } = new List<string>();
        public bool IsDefaulter { get; set; }
        public DateTime ExpiresOn { get; set; }
    }
}
