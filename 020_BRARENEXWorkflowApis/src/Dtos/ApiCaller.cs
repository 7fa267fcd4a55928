using System;
using System.Collections.Generic;
using System.Configuration;
using BRARENEX.Workflow.Apis.Models.Authentication;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;

namespace BRARENEX.Workflow.Apis.Dtos
{
    /// <summary>
    /// The caller of the current request as its token describes it. The controllers read it under
    /// several names (CurrentUser, Current, ApiUserContext, ApiUserObject, Rbac, LoggedInUser,
    /// SessionTicket, CurrentIdentity, Identity); all of them are this one object, and its nested
    /// views (User, Source, UserDetails, Reseller) are the caller too.
    /// </summary>
    public class ApiCaller
    {
        private readonly TokenDetailsDto _token;

        public ApiCaller(TokenDetailsDto token)
        {
            _token = token ?? new TokenDetailsDto();
        }

        public int ApiUserId => _token.ApiUserId;
        public int Id => _token.ApiUserId;
        public int UserId => _token.ApiUserId;
        public int PrincipalId => _token.ApiUserId;
        public int ApiLoginId => _token.ApiUserId;
        public int ApiUserProfileId => _token.ApiUserId;
        public string UserName => _token.UserName;
        public int RoleId => _token.RoleId;
        public int OrganizationId => _token.OrganizationId ?? 0;
        public int CustomerId => _token.CustomerId;
        public int ResId => _token.CustomerId;
        public int? EntityId => _token.CustomerId > 0 ? _token.CustomerId : (int?)null;
        public List<string> Scopes => _token.Scopes;

        public bool IsAdmin => RoleId == DefaultRoleNames.SuperAdmin || RoleId == DefaultRoleNames.Administrator;
        public bool IsAgent => RoleId == DefaultRoleNames.Reseller;
        public bool IsIISUser => IsAdmin;
        public bool IsCMPManager => RoleId == DefaultRoleNames.TenantAdmin;
        public bool IsAccountAdmin => RoleId == DefaultRoleNames.TenantAdmin;
        /// <summary>Tenants (organization users) see only their own data; administrators and resellers see all.</summary>
        public bool IsTenant => RoleId >= DefaultRoleNames.TenantAdmin;

        /// <summary>The id to scope data by: none (null) for administrators, else the caller's own.</summary>
        public int? ConditionalApiUserId => IsAdmin ? (int?)null : ApiUserId;
        public int? ConditionalApiLoginId => ConditionalApiUserId;

        public string CompanyLogoUrl => ConfigurationManager.AppSettings["CompanyLogoUrl"];
        public string CurrentIISServer => ConfigurationManager.AppSettings["CurrentIISServer"];
        public string CurrentIISServerType => ConfigurationManager.AppSettings["CurrentIISServerType"];
        public CallerResource Resource { get; } = new CallerResource();
        /// <summary>A message for the caller that an operation of the request may leave.</summary>
        public string Message { get; set; }

        public ApiCaller User => this;
        public ApiCaller Source => this;
        public ApiCaller UserDetails => this;
        public ApiCaller Reseller => this;

        public override string ToString() => ApiUserId.ToString();
    }

    /// <summary>
    /// The resource (product) the virtual machines of this site are sold as.
    /// </summary>
    public class CallerResource
    {
        public Guid ResourceGuid => Guid.TryParse(ConfigurationManager.AppSettings["VirtualMachineResourceGuid"], out var guid) ? guid : Guid.Empty;
    }
}
