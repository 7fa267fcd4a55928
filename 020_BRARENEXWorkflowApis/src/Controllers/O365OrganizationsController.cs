using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.DAL.Models;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Office365;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("office365"), ValidateRights]
    public class O365OrganizationsController : BaseController
    {
        #region Private Veriables
        private readonly IOrganizationTransaction _organizationTransaction;
        private readonly IUserPermissionsTransaction _userTransaction;
        private readonly IO365SubscriptionTransaction _subscriptionsTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly ICustomerSettingTransaction _customerSettingTransaction;
        private readonly IO365UserTransaction _o365UserTransaction;
        private readonly IOffice365SharePointSiteTransaction _o365SharepointSiteTransaction;
        private readonly IUserTransaction _panelUserTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        private readonly IOffice365SkypeOrganizationTransaction _skypeOrganizationTransaction;
        private readonly IOffice365SkypeUserTransaction _skypeUserTransaction;
        private readonly IMicrosoftAzureTransaction _azureTransaction;
        private readonly IResourceTransaction _resourceTransaction;
        #endregion

        #region constructor
        public O365OrganizationsController(IOrganizationTransaction organizationTransaction,
                                      IUserPermissionsTransaction userTransaction,
                                      IO365SubscriptionTransaction subscriptionsTransaction,
                                      IServersTransaction serversTransaction,
                                      ICustomerSettingTransaction customerSettingTransaction,
                                      IO365UserTransaction o365UserTransaction,
                                      IOffice365SharePointSiteTransaction o365SharepointSiteTransaction,
                                      IUserTransaction panelUserTransaction,
                                      IServerResourcesReportTransaction serverResourceTransaction,
                                      IMicrosoftAzureTransaction azureTransaction,
                                      IResourceTransaction resourceTransaction,
                                      IOffice365SkypeOrganizationTransaction skypeOrganizationTransaction, IOffice365SkypeUserTransaction skypeUserTransaction)
        {
            _organizationTransaction = organizationTransaction;
            _userTransaction = userTransaction;
            _subscriptionsTransaction = subscriptionsTransaction;
            _serversTransaction = serversTransaction;
            _customerSettingTransaction = customerSettingTransaction;
            _o365UserTransaction = o365UserTransaction;
            _o365SharepointSiteTransaction = o365SharepointSiteTransaction;
            _panelUserTransaction = panelUserTransaction;
            _serverResourceTransaction = serverResourceTransaction;
            _azureTransaction = azureTransaction;
            _resourceTransaction = resourceTransaction;
            _skypeOrganizationTransaction = skypeOrganizationTransaction;
            _skypeUserTransaction = skypeUserTransaction;
        }
        #endregion

        #region Orgaization

        /// <summary>
        ///     Gets the list of Office 365 Organizations.
        /// </summary>
        /// <param name="orgSearch"></param>
        /// <returns></returns>
        [Route("organizations"), HttpGet, ValidateModel]
        public HttpResponseMessage GetAllO365Organizations([FromUri] O365OrganizationSearchDto orgSearch)
        {
            var organizations = _organizationTransaction.GetAllO365Organizations(orgSearch ?? new O365OrganizationSearchDto(), ConditionalApiUserId);
            return Request.CreateResponse(HttpStatusCode.OK, organizations);
        }

        /// <summary>
        ///     Updates the user input to the Organization and user tables
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("organizations"), HttpPost, ValidateModel, Audit("O365Organizations", "AddO365Organizations", "", "input.SystemName")]
        public HttpResponseMessage AddO365Organizations(O365OrganizationDto input)
        {
            List<O365UserDto> o365Users, o365SfbUsers;

            if (input.UserType.ToLower() == UserType.SfbAdmin.GetStringValue().ToLower())
            {
                var orgDto = new O365OrganizationDto
                {
                    ApiUserId = input.ApiUserId,
                    TenantAdminUsername = input.TenantAdminUsername,
                    TenantAdminPassword = input.TenantAdminPassword,                    
                    OrganizationName = input.OrganizationName,
                    DomainSuffix = input.DomainSuffix,
                    AzureTenantId = input.AzureTenantId,
                    CspSettings = new Office365ServerRole(),
                    SubscriptionNotes = input.SubscriptionNotes,                    
                    SfbLoad = input.SfbLoad
                };

                orgDto.UserType = UserType.SfbAdmin.GetStringValue();

                if (!string.IsNullOrEmpty(input.ClientId) && !string.IsNullOrEmpty(input.ClientSecret) &&
                    !string.IsNullOrEmpty(input.TenantId))
                {
                    orgDto.ClientId = input.ClientId;
                    orgDto.ClientSecret = input.ClientSecret;
                    orgDto.TenantId = input.TenantId;
                }

                if (!string.IsNullOrEmpty(input.AppPassword))
                {
                    orgDto.AppPassword = input.AppPassword;
                    orgDto.AppUserName = input.AppUserName;
                }

                if (!string.IsNullOrEmpty(input.LicenseAdminPassword))
                {
                    orgDto.LicenseAdminUsername = input.LicenseAdminUsername;
                    orgDto.LicenseAdminPassword = input.LicenseAdminPassword;
                }

                //Import domains and users as well
                o365Users = _o365UserTransaction.GetUsersFromProvisioning(orgDto.ClientId, orgDto.ClientSecret, orgDto.TenantId,
                                                                          orgDto.DomainSuffix);
                orgDto.Office365Users = o365Users ?? new List<O365UserDto>();

                o365SfbUsers = _skypeUserTransaction.GetSkypeUsersFromProvisioning(orgDto.ClientId, orgDto.ClientSecret, orgDto.TenantId,
                                                                          orgDto.DomainSuffix);
                orgDto.Office365Users = orgDto.Office365Users.Concat(o365SfbUsers ?? new List<O365UserDto>()).ToList();

                //Add an admin user as well
                if (!string.IsNullOrEmpty(orgDto.LicenseAdminUsername) &&
                    !string.IsNullOrEmpty(orgDto.LicenseAdminPassword))
                {
                    orgDto.Office365Users.Add(new O365UserDto
                    {
                        UserName = $"{orgDto.LicenseAdminUsername.ToLower()}@{orgDto.DomainSuffix}",
                        Password = orgDto.LicenseAdminPassword,
                        IsDefaultUser = true,
                        FirstName = orgDto.LicenseAdminUsername,
                        LastName = "",
                        IsExchangeOnPrimise = true,
                        UserType = UserType.ExchangeOnPremiseAdmin.GetStringValue(),
                        IsActive = true
                    });
                }

                //Validate
                var validate = _organizationTransaction.ValidateO365OrgPayload(orgDto, ApiCommonData.ApiUserProfileId);
                if (validate.Any())
                {
                    HandleException(new Exception("Validation failed, please verify the input is correct."),
                        summary: validate);
                }

                //Save Organization
                _organizationTransaction.Save(orgDto);
            }
            else
            {
                var orgDto = new O365OrganizationDto
                {
                    ApiUserId = input.ApiUserId,
                    AppUserName = input.AppUserName,
                    AppPassword = input.AppPassword,
                    LicenseAdminUsername = input.LicenseAdminUsername,
                    LicenseAdminPassword = input.LicenseAdminPassword,
                    TenantAdminUsername = input.TenantAdminUsername,
                    TenantAdminPassword = input.TenantAdminPassword,
                    UserType = input.UserType,
                    OrganizationName = input.OrganizationName,
                    DomainSuffix = input.DomainSuffix,
                    AzureTenantId = input.AzureTenantId,
                    CspSettings = new Office365ServerRole(),
                    SubscriptionNotes = input.SubscriptionNotes,
                    Repair = input.Repair,
                    SfbLoad = input.SfbLoad
                };

                if (!string.IsNullOrEmpty(input.ClientId) && !string.IsNullOrEmpty(input.ClientSecret) &&
                    !string.IsNullOrEmpty(input.TenantId))
                {
                    orgDto.ClientId = input.ClientId;
                    orgDto.ClientSecret = input.ClientSecret;
                    orgDto.TenantId = input.TenantId;
                }

                //Import domains and users as well
                o365Users = _o365UserTransaction.GetUsersFromProvisioning(orgDto.ClientId, orgDto.ClientSecret, orgDto.TenantId,
                                                                          orgDto.DomainSuffix);
                orgDto.Office365Users = o365Users ?? new List<O365UserDto>();

                o365SfbUsers = _skypeUserTransaction.GetSkypeUsersFromProvisioning(orgDto.ClientId, orgDto.ClientSecret, orgDto.TenantId,
                                                                          orgDto.DomainSuffix);
                orgDto.Office365Users = orgDto.Office365Users.Concat(o365SfbUsers ?? new List<O365UserDto>()).ToList();

                //Add an admin user as well
                if (!string.IsNullOrEmpty(orgDto.LicenseAdminUsername) &&
                    !string.IsNullOrEmpty(orgDto.LicenseAdminPassword) && orgDto.UserType == UserType.ExchangeOnPrimise.GetStringValue())
                {
                    orgDto.Office365Users.Add(new O365UserDto
                    {
                        UserName = $"{orgDto.LicenseAdminUsername.ToLower()}@{orgDto.DomainSuffix}",
                        Password = orgDto.LicenseAdminPassword,
                        IsDefaultUser = true,
                        FirstName = orgDto.LicenseAdminUsername,
                        LastName = "",
                        IsExchangeOnPrimise = true,
                        UserType = UserType.ExchangeOnPremiseAdmin.GetStringValue(),
                        IsActive = true
                    });
                }

                //Validate
                var validate = _organizationTransaction.ValidateO365OrgPayload(orgDto, ApiCommonData.ApiUserProfileId);
                if (validate.Any())
                {
                    HandleException(new Exception("Validation failed, please verify the input is correct."),
                        summary: validate);
                }

                //Save Organization
                _organizationTransaction.Save(orgDto);
            }
            return Request.CreateResponse(HttpStatusCode.Created);
        }

        /// <summary>
        ///     Deletes the O365 organization.
        /// </summary>
        /// <param name="organizationId">The organization identifier.</param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(0)}"), HttpDelete, ValidateModel, Audit("O365Organizations", "DeleteO365Organization", "organizationId", "")]
        public HttpResponseMessage DeleteO365Organization(int organizationId)
        {
            _organizationTransaction.Delete(organizationId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        /// Gets the o365 organization details.
        /// </summary>
        /// <param name="organizationId">The organization identifier.</param>
        /// <returns>Organization details</returns>
        [Route("organizations/{organizationId:int:min(0)}", Name = "GetO365OrganizationDetails"), HttpGet]
        public HttpResponseMessage GetO365OrganizationDetails(int organizationId)
        {
            var orgDetails = _organizationTransaction.GetOrganization(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, orgDetails);
        }

        #endregion

        #region Organization - Office365

        /// <summary>
        /// Gets the office365 skype organization details.
        /// </summary>
        /// <param name="organizationId">The organization identifier.</param>
        /// <returns>Office365 organization details</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype", Name = "GetOffice365SkypeOrganizationDetails"), HttpGet]
        public HttpResponseMessage GetOffice365SkypeOrganizationDetails(int organizationId)
        {
            var orgDetails = _organizationTransaction.GetOrganization(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, orgDetails);
        }
        /// <summary>
        ///  This method update Organization Privacy Feature settings.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns>Office 365 Privacy Feature Details</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-privacy"), ValidateModel, Audit("O365Organizations", "UpdateOffice365OrganizationPrivacySettings", "", ""), HttpPut]
      
        public HttpResponseMessage UpdateOffice365OrganizationPrivacySettings(int organizationId, SkypeOnlinePrivacyConfigDto input)
        {
            _skypeOrganizationTransaction.UpdatePrivacyConfig(input, organizationId, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        ///   This method takes input as JSON then update Online Meeting Policy Settings.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns>Meeting Policy details</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-meeting"), ValidateModel, Audit("O365Organizations", "UpdateOffice365OrganizationMeetingSettings", "", ""), HttpPut]
   
        public HttpResponseMessage UpdateOffice365OrganizationMeetingSettings(int organizationId, SkypeOnlineMeetingConfigDto input)
        {
            _skypeOrganizationTransaction.UpdateMeetingConfig(input, organizationId, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        ///  This method takes organizationId and Office 365 Skype Admin Push Notification Config as 
        ///    input and updates corresponding values in different tables.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns>Office365 push notification settings</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-push-notification-config"), Audit("O365Organizations", "UpdateOffice365OrganizationPushNotificationSettings", "", ""), ValidateModel, HttpPut]
       
        public HttpResponseMessage UpdateOffice365OrganizationPushNotificationSettings(int organizationId, SkypeOnlinePushNotificationConfigDto input)
        {

            _skypeOrganizationTransaction.UpdatePushNotificationConfig(input, organizationId, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        /// This method takes Organization Id as parameter and show Skype Online Settings associated with 
        ///    Office 365 Privacy Features and sends the payload as JSON to client.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns>Office 365 Privacy Feature Details</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-privacy", Name = "GetOffice365SkypeOrganizationPrivacySettings"), HttpGet]
        public HttpResponseMessage GetOffice365SkypeOrganizationPrivacySettings(int organizationId)
        {
            var details = _skypeOrganizationTransaction.GetOffice365SkypePrivacyConfig(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, details);

        }
        /// <summary>
        ///  This method takes Organization Id as parameter and show Skype Online meeting configuration Policy Settings
        ///  associated with Office 365 Meeting configurations and sends the payload as JSON to client.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns>Meeting Policy details</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-meeting", Name = "GetOffice365SkypeOrganizationMeetingSettings"), HttpGet]
        public HttpResponseMessage GetOffice365SkypeOrganizationMeetingSettings(int organizationId)
        {
            var details = _skypeOrganizationTransaction.GetOffice365SkypeMeetingConfig(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, details);
        }

        /// <summary>
        ///  This method takes Organization Id as parameter and show Skype Online push 
        ///  notification configuration associated with Office 365 push notification - configurations
        ///  and sends the payload as JSON to client.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns>Office365 push notification configuration settings</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-push-notification-config", Name = "GetOffice365SkypeOrganizationNotificationSettings"), HttpGet]
        public HttpResponseMessage GetOffice365SkypeOrganizationNotificationSettings(int organizationId)
        {
            var details = _skypeOrganizationTransaction.GetOffice365SkypeOrgNotificationConfig(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, details);
        }
        /// <summary>
        /// This method takes Organization Id, policy to be applied(As parameters) and deliver all user existing with 
        ///   Chosen Policy in that Organization.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="userPolicy"></param>
        /// <returns>Provides Users Information with the chosen policy</returns>
        [Route("organizations/{organizationId:int:min(1)}/user-policies", Name = "GetOffice365SUserPolicies"), HttpGet]
       
        public HttpResponseMessage GetOffice365SUserPolicies(int organizationId, [FromUri]SkypeOnlineUserPolicyDto userPolicy)
        {

            var response = _skypeUserTransaction.GetO365UserPoliciesAny(organizationId, userPolicy, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, response);
        }
        /// <summary>
        ///This method takes the input as Domains In JSON format and add it to Allowed Domains.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation/allowed-domains"), ValidateModel, Audit("O365Organizations", "AddAllowedFederatedDomain", "", ""), HttpPut]
      
        public HttpResponseMessage AddAllowedFederatedDomain(int organizationId, SkypeOnlineFederatedDomainDto input)
        {

            _skypeOrganizationTransaction.AddFederatedDomain(organizationId, input);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        /// This method takes the input as Domains In JSON format and add it to Blocked Domains.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation/blocked-domains"), ValidateModel, Audit("O365Organizations", "AddBlockedFederatedDomain", "", ""), HttpPut]
       
        public HttpResponseMessage AddBlockedFederatedDomain(int organizationId, SkypeOnlineFederatedDomainDto input)
        {
            _skypeOrganizationTransaction.AddBlockedDomain(organizationId, input);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        /// This method takes the input as Domains In JSON format and remove it from Allowed Domains.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation/allowed-domains"), ValidateModel, Audit("O365Organizations", "RemoveAllowedFederatedDomain", "", ""), HttpDelete]
       
        public HttpResponseMessage RemoveAllowedFederatedDomain(int organizationId, SkypeOnlineFederatedDomainDto input)
        {
            _skypeOrganizationTransaction.RemoveFederatedDomain(organizationId, input);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        /// This method takes the input as Domains In JSON format and remove it from Blocked Domains.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation/blocked-domains"), ValidateModel, Audit("O365Organizations", "RemoveBlockedFederatedDomain", "", ""), HttpDelete]
     
        public HttpResponseMessage RemoveBlockedFederatedDomain(int organizationId, SkypeOnlineFederatedDomainDto input)
        {
            _skypeOrganizationTransaction.RemoveBlockedDomain(organizationId, input);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        /// This method takes the organization Id as inut parameter with Allowed Domains and shows the Allowed 
        ///  Federated Domains list as output. 
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns>List of Allowed Domains</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation/allowed-domains", Name = "GetAllowedFederatedDomains"), HttpGet]
        public HttpResponseMessage GetAllowedFederatedDomains(int organizationId)
        {
            var details = _skypeOrganizationTransaction.GetAllowedFederatedDomains(organizationId);
            return _response.CreateAsJson(HttpStatusCode.OK, details);

        }

        /// <summary>
        ///This method takes the organization Id as inout parameter with Blocked Domains and shorws the Blocked 
        ///Federeted Domains list as output
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns>List of Blocked Domains</returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation/blocked-domains", Name = "GetBlockedFederatedDomains"), HttpGet]
        public HttpResponseMessage GetBlockedFederatedDomains(int organizationId)
        {
            var details = _skypeOrganizationTransaction.GetBlockedFederatedDomains(organizationId);
            return _response.CreateAsJson(HttpStatusCode.OK, details);
        }
        /// <summary>
        /// This method takes Federation Settings as input with organization Id and update the in respective
        /// organization
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/skype-federation"), ValidateModel, Audit("O365Organizations", "UpdateFederationSettings", "", ""), HttpPut]
        
        public HttpResponseMessage UpdateFederationSettings(int organizationId, SkypeOnlineFederationSettingsDto input)
        {
            try
            {
                _skypeOrganizationTransaction.UpdateFederationSettings(organizationId, input,
                    ApiCommonData.ApiUserProfileId);
                return Request.CreateResponse(HttpStatusCode.Accepted);
            }
            catch (Exception e)
            {
                HandleException(e);
                return null;
            }
           
        }
        #endregion

        #region Users


        /// <summary>
        ///     Adds the o365 users.
        /// </summary>
        /// <returns></returns>
        [Route("{organizationId:int:min(0)}/users"), ValidateModel, Audit("O365Organizations", "AddO365Users", "", "input.SystemName"), HttpPost]
        public HttpResponseMessage AddO365Users(O365UserDto input)
        {
            string message;
            _o365UserTransaction.SaveO365User(input, ApiCommonData.ApiUserProfileId, out message);
            return Request.CreateResponse(HttpStatusCode.Created,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});
        }

        /// <summary>
        ///  This method allow to retrieve and update organization user licenses. 
        ///  Only a user(owner of the provided ApiUserId or has been authorized by the API with selected profile ID)
        ///  can retrieve/update organization User Lisenses.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="userId"></param>
        /// <param name="input"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>
        [Route("{organizationId:int:min(0)}/users/{userId:int:min(1)}/licenses"), Audit("O365Organizations", "AddO365UserLicenses", "", ""), ValidateModel, HttpPut]
      
        public HttpResponseMessage AddO365UserLicenses(int organizationId, int userId, O365UpdateLicenseDto input)
        {
            _o365UserTransaction.UpdateO365UserLicense(userId, input, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        /// This method takes the user Id as parameter and update the user license
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="userId"></param>
        /// <param name="input"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>
        [Route("{organizationId:int:min(0)}/users/{userId:int:min(1)}/licenses"), Audit("O365Organizations", "RemoveO365UserLicenses", "", ""), ValidateModel, HttpDelete]
      
        public HttpResponseMessage RemoveO365UserLicenses(int organizationId, int userId, [FromBody] O365UpdateLicenseDto input)
        {
            _o365UserTransaction.RemoveO365UserLicense(userId, input, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        ///     Deletes the o365 users.
        /// </summary>
        /// <returns></returns>
        [Route("{organizationId:int:min(1)}/users/{userId:int:min(1)}"), Audit("O365Organizations", "DeleteO365Users", "", "input.SystemName"), ValidateModel, HttpDelete]
       
        public HttpResponseMessage DeleteO365Users(int organizationId, int userId)
        {
            _o365UserTransaction.Delete(userId);
            return Request.CreateResponse(HttpStatusCode.Accepted,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});
        }
        /// <summary>
        ///  This method takes Organization Id and filters as input and returns all users. Service returns all 
        ///  organization users if the search criteria doesn't provides any value.
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [Route("{organizationId:int:min(1)}/users"), ValidateModel, HttpGet]
        public HttpResponseMessage GetAllO365Users(int organizationId, [FromUri] O365UserSearchDto searchDto)
        {
            var users = _o365UserTransaction.GetO365Users(organizationId, searchDto, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.OK, users);
        }
        /// <summary>
        /// This method takes user Id as input parameter and return the user details
        /// </summary>
        /// <param name="o365UserId"></param>
        /// <returns>User information </returns>
        [Route("users/{o365UserId:int:min(1)}"), ValidateModel, HttpGet]
        public HttpResponseMessage GetO365UserDetails(int o365UserId)
        {
            var response = _o365UserTransaction.GetO365User(o365UserId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, response);
        }

        /// <summary>
        ///  This method takes organization and user Id, along with this method returns the skype Settings of the Office 365 User
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <returns>Skype Online sttings</returns>
        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/skype"), ValidateModel, HttpGet]
        public HttpResponseMessage GetO365UserSkypeDetails(int organizationId, int o365UserId)
        {
            var response = _skypeUserTransaction.GetO365UserSkypeInfo(organizationId, o365UserId,
                ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, response);
        }

        /// <summary>
        /// This method takes organizationId, UserId and new password in payload as input and update the passwird in exchange online
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="input"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>
        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/password"), Audit("O365Organizations", "ChangeO365UserPassword", "", ""), ValidateModel, HttpPut]
       
        public HttpResponseMessage ChangeO365UserPassword(int organizationId, int o365UserId, Office365UserPasswordDto input)
        {
            _skypeUserTransaction.UpdateO365UsersPasswordInExchangeOnline(organizationId, o365UserId, input,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        /// This method takes user Id along with its organization Id and return the user details in its 
        /// payload containing excluded and whitelist contacts
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userAudioVideoSettingsDto"></param>
        /// <returns>  user details</returns>
        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/audio-video-status"), ValidateModel, HttpGet]

        public HttpResponseMessage GetUserAudioVideoStatus(int organizationId, int o365UserId,
            SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto)
        {
            var response = _skypeUserTransaction.GetUserAudioVideoStatus(organizationId, o365UserId,
                userAudioVideoSettingsDto, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, response);
        }

        /// <summary>
        /// This method takes user Id, organizationId and user details in payload as input and update the user audio-video  settings
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userAudioVideoSettingsDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>
        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/audio-video-status"), Audit("O365Organizations", "UpdateUserAudioVideoStatus", "", ""), ValidateModel, HttpPut]
       
        public HttpResponseMessage UpdateUserAudioVideoStatus(int organizationId, int o365UserId,
            SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto)
        {
            _skypeUserTransaction.AddUpdateUserAudioVideoStatus(organizationId, o365UserId, userAudioVideoSettingsDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>
        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/voice-policy"), Audit("O365Organizations", "AssignVoicePolicyToUser", "", ""), ValidateModel, HttpPut]
      
        public HttpResponseMessage AssignVoicePolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignVoicePolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/dialplan-policy"), Audit("O365Organizations", "AssignDialPlanPolicyToUser", "", ""), ValidateModel, HttpPut]
      
        public HttpResponseMessage AssignDialPlanPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignDialPlanPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/conferencing-policy"), Audit("O365Organizations", "AssignConferencingPolicyToUser", "", ""), ValidateModel, HttpPut]
     
        public HttpResponseMessage AssignConferencingPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignConferencingPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/external-access-policy"), Audit("O365Organizations", "AssignExternalAccessPolicyToUser", "", ""), ValidateModel, HttpPut]
      
        public HttpResponseMessage AssignExternalAccessPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignExternalAccessPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/archiving-policy"), Audit("O365Organizations", "AssignArchivingPolicyToUser", "", ""), ValidateModel, HttpPut]
       
        public HttpResponseMessage AssignArchivingPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignArchivingPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/location-policy"), Audit("O365Organizations", "AssignLocationPolicyToUser", "", ""), ValidateModel, HttpPut]
     
        public HttpResponseMessage AssignLocationPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignLocationPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/client-policy"), Audit("O365Organizations", "AssignClientPolicyToUser", "", ""), ValidateModel, HttpPut]
       
        public HttpResponseMessage AssignClientPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignClientPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }
        /// <summary>
        ///     This method takes user Id, organizationId and user policy details in payload as input and assigned the passed 
        ///     policies to user
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="o365UserId"></param>
        /// <param name="userPolicyDto"></param>
        /// <returns>Acknowledge as accepted in case of success</returns>

        [Route("{organizationId:int:min(1)}/users/{o365UserId:int:min(1)}/mobility-policy"), Audit("O365Organizations", "AssignMobilityPolicyToUser", "", ""), ValidateModel, HttpPut]
       
        public HttpResponseMessage AssignMobilityPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto)
        {
            _skypeUserTransaction.AssignMobilityPolicyToUser(organizationId, o365UserId, userPolicyDto,
                ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted);
        }

        #endregion

        #region Subscriptions

        /// <summary>
        ///     Gets all subscriptions.
        /// </summary>
        /// <param name="organizationId">The organization identifier.</param>
        /// <param name="subSearchDto">The search dto.</param>
        /// <returns></returns>
        [Route("{organizationId:int:min(0)}/subscriptions"), ValidateModel, HttpGet]
        public HttpResponseMessage GetAllSubscriptions(int organizationId, [FromUri] SubscriptionSearchDto subSearchDto)
        {
            if (subSearchDto.VendorSubscriptionId != null && subSearchDto.VendorSubscriptionId.Any())
            {
                var res = _subscriptionsTransaction.GetAll(ApiCommonData.ApiUserProfileId)
                    .Where(subc => subc.OrganizationId == organizationId && subSearchDto.VendorSubscriptionId.Contains(subc.SubscriptionId)).ToList();
                return Request.CreateResponse(HttpStatusCode.OK, res);
            }
            var resourceId = subSearchDto.ResourceType;
            if (resourceId.HasValue)
            {
                var subscriptions = _subscriptionsTransaction.GetAll(ApiCommonData.ApiUserProfileId)
                    .Where(subc => subc.OrganizationId == organizationId);
                var summary = new List<ValidationSummary>();
                var errs = 0;
                foreach (var subscription in subscriptions)
                {
                    var extSummary = new ValidationSummary();
                    if (subscription != null)
                    {
                        subscription.SubscriptionValidations =
                            _azureTransaction.ValidateExcahangeSpecificSubscription(subscription,
                                ApiCommonData.ApiUserProfileId, organizationId).ToList();
                        summary.Add(new ValidationSummary
                        {
                            Task = "Extract External Resource information from Subscription Service plan",
                            Description = "Extract External Resource information from Subscription Service plan",
                            Result = ValidationResult.Passed.GetStringValue(),
                            SubscriptionId = subscription.Id,
                            OrganizationId = subscription.OrganizationId
                        });
                    }
                    if (
                        subscription.SubscriptionValidations.Any(
                            subv => subv.Result == ValidationResult.Failed.GetStringValue()))
                    {
                        extSummary.Task = "Validate Subscription permission settings";
                        extSummary.Result = ValidationResult.Failed.GetStringValue();
                        extSummary.Action =
                            $"This Subscription cannot be deployed at this Resource Group level {subscription.ResourceGroup}, due to some missing configurations and role definitions.";
                        extSummary.Description =
                            $"This Subscription cannot be deployed at this Resource Group {subscription.ResourceGroup} level , due to some missing configurations and role assignments and settings";
                        extSummary.SubscriptionId = subscription.Id;
                        extSummary.OrganizationId = subscription.OrganizationId;
                        summary.Add(extSummary);
                        subscription.SubscriptionValidations.ForEach(val =>
                        {
                            summary.Add(new ValidationSummary
                            {
                                Task = val.Task,
                                Description = val.Description,
                                Result = val.Result,
                                SubscriptionId = subscription.Id,
                                OrganizationId = subscription.OrganizationId
                            });
                        });
                        errs += 1;
                    }
                    else
                    {
                        extSummary.Task = "Validate Subscription permission settings";
                        extSummary.Result = ValidationResult.Passed.GetStringValue();
                        extSummary.Action =
                            $"This Subscription Can be deployed at this Resource Group level {subscription.ResourceGroup}";
                        extSummary.Description =
                            $"This Subscription Can be deployed at this Resource Group {subscription.ResourceGroup} level";
                        extSummary.SubscriptionId = subscription.Id;
                        extSummary.OrganizationId = subscription.OrganizationId;
                        summary.Add(extSummary);
                        subscription.SubscriptionValidations.ForEach(val =>
                        {
                            summary.Add(new ValidationSummary
                            {
                                Task = val.Task,
                                Description = val.Description,
                                Result = val.Result,
                                SubscriptionId = subscription.Id,
                                OrganizationId = subscription.OrganizationId
                            });
                        });
                    }
                }
                if (errs > 0)
                {
                    return Request.CreateResponse(HttpStatusCode.OK, summary);
                }
                var res = _subscriptionsTransaction.GetAll(ApiCommonData.ApiUserProfileId);
                var resourceData = _resourceTransaction.Get(resourceId.Value, ApiCommonData.ApiUserProfileId);
                res = resourceData != null ? res.Where(subc => subc.OrganizationId == organizationId).ToList() : null;
                if (res != null)
                {
                    var regions = res.Select(region => region).ToList();
                    regions = regions.Where(region => region.Region == subSearchDto.Region).ToList();
                    var renamedRegions = (regions).Select(region =>
                    {
                        switch (resourceData.Type)
                        {
                            case "exchange_online":
                                var serverrole = _serversTransaction.GetServerRoleByRoleType(region.Id, resourceId.Value,
                                    ApiCommonData.ApiUserProfileId);
                                if (serverrole != null)
                                {
                                    region.CspSettings = JsonHelper.JsonDeserialize<Office365ServerRole>(
                                        serverrole.CspSettings);
                                }
                                break;
                        }
                        region.DisplayName =
                            $"{region.Name} (Region={region.Region},resourceGroup={region.ResourceGroup},vNetwork={(string.IsNullOrEmpty(region.CspSettings.VNetwork) ? "" : region.CspSettings.VNetwork)},subnet={(string.IsNullOrEmpty(region.CspSettings.Subnet) ? "" : region.CspSettings.Subnet)})";
                        return region;
                    }).ToList();
                    return Request.CreateResponse(HttpStatusCode.OK, renamedRegions);
                }
            }
            return Request.CreateResponse(HttpStatusCode.OK, _subscriptionsTransaction.GetAll(ApiCommonData.ApiUserProfileId)
                .Where(subc => subc.OrganizationId == organizationId).ToList());
        }


        /// <summary>
        ///     Updates the o365 subscription.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{organizationId:int:min(0)}/subscriptions"), Audit("O365Organizations", "AddO365Subscription", "", ""), ValidateModel, HttpPost]
        public HttpResponseMessage AddO365Subscription(SubscriptionListDto input)
        {
            foreach (var subscription in input.Subscriptions)
            {
                ProcessSubscription(subscription.OrganizationId, subscription.Vendor, subscription.SubscriptionId,
                    subscription.TenantId,
                    subscription.AppClientId, subscription.AppClientSecret, subscription.ResourceGroup,
                    subscription.Provisioner,
                    subscription.SubscriptionNotes);
            }
            return Request.CreateResponse(HttpStatusCode.OK, _subscriptionsTransaction.GetAll(ApiCommonData.ApiUserProfileId));
        }

        private void ProcessSubscription(int organizationId, string vendor, string subscriptionId, string tenantId, string clientId, string clientSecret, string resourceGroup, string provisioner, string subscriptionNotes)
        {
            _subscriptionsTransaction.Add(new SubscriptionDto
            {
                OrganizationId = organizationId,
                Vendor = vendor,
                SubscriptionId = subscriptionId,
                TenantId = tenantId,
                AppClientId = clientId,
                AppClientSecret = clientSecret,
                ResourceGroup = resourceGroup,
                Provisioner = provisioner,
                SubscriptionNotes = subscriptionNotes
            }, ApiCommonData.ApiUserProfileId);
        }
        /// <summary>
        ///     Updates the o365 subscription.
        /// </summary>
        /// <returns></returns>
        [Route("subscriptions/{subscriptionId:int:min(1)}"), Audit("O365Organizations", "UpdateO365Subscription", "input.O365SubscriptionId", ""), ValidateModel, HttpPut]
        public HttpResponseMessage UpdateO365Subscription(int subscriptionId, SubscriptionDto input)
        {
            _subscriptionsTransaction.Update(input, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});
        }
        /// <summary>
        ///  This method takes subscription Id as input parameter and returns the subscription details
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns>Subscription details </returns>
        [Route("subscriptions/{subscriptionId:int:min(0)}"), ValidateModel, HttpGet]
        public HttpResponseMessage GetO365SubscriptionDetails(int subscriptionId)
        {
            var response = _subscriptionsTransaction.GetSubscriptionById(subscriptionId);
            return _response.CreateAsJson(HttpStatusCode.OK, response);
        }
        /// <summary>
        /// This Method Resume/Restore subscription Activation status by update flag from panel database
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns>No Response (acknowledge as Accepted in case of success)</returns>
        [Route("subscriptions/{subscriptionId:int:min(1)}/resume"), Audit("O365Organizations", "ResumeO365SubscriptionActivationStatus", "input.O365SubscriptionId", ""), ValidateModel, HttpPut]
        public HttpResponseMessage ResumeO365SubscriptionActivationStatus(int subscriptionId)
        {
            _subscriptionsTransaction.UpdateFlag(subscriptionId, true, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});
        }


        /// <summary>
        /// This Method Suspend subscription Activation status by update flag in database
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns>No Response (acknowledge as Accepted in case of success)</returns>
        [Route("subscriptions/{subscriptionId:int:min(1)}/suspend"), ValidateModel, Audit("O365Organizations", "SuspendO365SubscriptionActivationStatus", "input.O365SubscriptionId", ""), HttpPut]
        public HttpResponseMessage SuspendO365SubscriptionActivationStatus(int subscriptionId)
        {
            _subscriptionsTransaction.UpdateFlag(subscriptionId, false, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});
        }

        #endregion

        #region Office 365 EXG

        /// <summary>
        ///     Gets the PF mail boxes.
        /// </summary>
        /// <param name="organizationId">The organization identifier.</param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/public-folder-mailboxes"), HttpGet]
        public HttpResponseMessage GetAllExgPfMailBoxes(int organizationId)
        {
            var mailboxes = _organizationTransaction.GetPfMailboxes(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, mailboxes);
        }

        /// <summary>
        ///  Method to get Office 365 Organization's active sync policies
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns>Acitve Sync policies</returns>
        [Route("organizations/{organizationId:int:min(0)}/activesync-policies", Name = "GetO365OrganizationActiveSyncPolicies"), HttpGet]
        public HttpResponseMessage GetO365OrganizationActiveSyncPolicies(int organizationId)
        {

            var details = _organizationTransaction.GetActiveSyncPolicies(organizationId, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, details);
        }

        #endregion


        [Route("offers"), HttpGet, ValidateModel]
        public HttpResponseMessage GetOffice365Offers()
        {
            var spast = _customerSettingTransaction.GetOffice365Offers(ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.OK, spast);
        }


        [Route("offers"), HttpPost, ValidateModel, Audit("O365Organizations", "AddUpdateOffice365Offers", "", "input.Region")]
        public HttpResponseMessage AddUpdateOffice365Offers(Office365OffersDto input)
        {
            var spast = _customerSettingTransaction.AddUpdateOffice365Offers(input, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});

        }


        [Route("offers/{offerId}"), HttpDelete, Audit("O365Organizations", "DeleteOffice365Offers", "", "offerId")]
        public HttpResponseMessage DeleteOffice365Offers(string offerId)
        {
            _customerSettingTransaction.DeleteOffice365Offers(offerId, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.Accepted,
                                          new GenericResponseDto {ExMessage = ApiCommonData.Message});
        }


        [Route("customers"), HttpGet, ValidateModel]
        public HttpResponseMessage GetOffice365Customers([FromUri] GetO365CustomerDto customerDto)
        {
            var spast = _customerSettingTransaction.GetOffice365Customer(customerDto, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.OK, spast);
        }


        [Route("customers"), HttpPut, ValidateModel, Audit("O365Organizations", "ImportOffice365Customer", "input.ServerRoleId", "")]
        public HttpResponseMessage ImportOffice365Customer(O365CustomerDto customerDto)
        {
            var spast = _customerSettingTransaction.O365OrganizationCustomerSetup(
                new Office365CustomerCredentialDto
                {
                    ApiUserId = customerDto.ApiUserId,
                    ClientId = string.IsNullOrEmpty(customerDto.ClientId) ? null : customerDto.ClientId,
                    ClientSecret = string.IsNullOrEmpty(customerDto.ClientSecret) ? null : customerDto.ClientSecret,
                    TenantId = string.IsNullOrEmpty(customerDto.TenantId) ? null : customerDto.TenantId
                }, customerDto.ServerRoleId, ApiCommonData.ApiUserProfileId);
            return Request.CreateResponse(HttpStatusCode.OK, spast);
        }

        #region Office365 SHARE POINT ONLINE

        /// <summary>
        ///     Gets the Office 365 share point templates.
        /// </summary>
        /// <param name="webTemplateDto">The web template dto.</param>
        /// <returns></returns>
        [Route("organizations/{organizationId:int:min(1)}/sharepoint-web-templates"), ValidateModel, HttpGet]
        public HttpResponseMessage GetOffice365WebTemplates([FromUri] SharePointGetWebTemplateDto webTemplateDto)
        {
            var templates = _o365SharepointSiteTransaction.GetOffice365WebTemplates(webTemplateDto, ApiCommonData.ApiUserProfileId);
            return _response.CreateAsJson(HttpStatusCode.OK, templates);
        }
        #endregion
    }
}
