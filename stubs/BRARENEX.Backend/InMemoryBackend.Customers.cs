// Stand-in for the control panel's backend (see InMemoryBackend.cs): the customers' settings (how
// their services are placed and how many users their machines get) and their Office 365 offers.
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.DAL.Entities;
using BRARENEX.DAL.Models;
using BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto;
using BRARENEX.Workflow.Apis.Models.Office365;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Utils.DataTypes;

namespace BRARENEX.Backend
{
    /// <summary>
    /// A customer's settings.
    /// </summary>
    public class CustomerSettingRecord : IRecord
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int AccountId { get; set; }
        public int UserLimit { get; set; }
        public bool DisAllowNewSignup { get; set; }
        public LoadBalancingChoiceTypes LoadBalancingChoice { get; set; } = LoadBalancingChoiceTypes.Auto;
        public List<Office365OffersDto> Office365Offers { get; set; } = new List<Office365OffersDto>();
    }

    public partial class InMemoryBackend : ICustomerSettingTransaction
    {
        public Table<CustomerSettingRecord> CustomerSettings { get; } = new Table<CustomerSettingRecord>();

        private CustomerSettingRecord SettingsOf(int userId) =>
            CustomerSettings.All().FirstOrDefault(c => c.UserId == userId) ?? CustomerSettings.Add(new CustomerSettingRecord { UserId = userId });

        public List<CustomerSettingDto> GetCustomersSettingByAccountId(int individualId) =>
            CustomerSettings.All().Where(c => c.AccountId == individualId).Select(c => new CustomerSettingDto { Id = c.Id, AccountId = c.AccountId, UserLimit = c.UserLimit }).ToList();

        public CustomerSetting GetSingleOrDefault(Func<CustomerSetting, bool> predicate) =>
            CustomerSettings.All().Select(c => new CustomerSetting
            {
                Id = c.Id,
                UserId = c.UserId,
                DisAllowNewSignup = c.DisAllowNewSignup,
                LoadBalancingChoiceLookupId = (int)c.LoadBalancingChoice,
                LoadBalancingChoiceLookup = new Lookup { Id = (int)c.LoadBalancingChoice, Value = (int)c.LoadBalancingChoice, Name = c.LoadBalancingChoice.ToString() }
            }).SingleOrDefault(predicate);

        public object GetOffice365Offers(int apiUserProfileId) => SettingsOf(apiUserProfileId).Office365Offers.ToList();

        public object AddUpdateOffice365Offers(Office365OffersDto input, int apiUserProfileId)
        {
            SettingsOf(apiUserProfileId).Office365Offers.Add(input);
            return input;
        }

        public void DeleteOffice365Offers(string offerId, int apiUserProfileId) =>
            SettingsOf(apiUserProfileId).Office365Offers.RemoveAll(o => o.ToString() == offerId);

        public object GetOffice365Customer(GetO365CustomerDto customerDto, int apiUserProfileId) => SettingsOf(apiUserProfileId);

        public object O365OrganizationCustomerSetup(Office365CustomerCredentialDto arg0, int serverRoleId, int apiUserProfileId) => SettingsOf(arg0.ApiUserId);
    }
}
