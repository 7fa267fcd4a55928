// Stand-in for the control panel's backend (see InMemoryBackend.cs): billing configuration,
// currencies, tax rules, recurring durations, plans (packages) and what is sold of them, payment
// gateways and resources (add-ons). No payment is taken here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Workflow.Apis.Models.BillingConfig;
using BRARENEX.Workflow.Apis.Models.Gateway;
using BRARENEX.Workflow.Apis.Models.IO;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Plan;
using BRARENEX.Workflow.Apis.Models.Resource;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Models.Users;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class BillingConfigRecord : BillingConfigDto, IRecord
    {
        public int Id { get => BillingConfigId; set => BillingConfigId = value; }
        public bool GatewaysOn { get; set; }
    }

    public class CurrencyRecord : CurrencyDto, IRecord
    {
        /// <summary>How amounts show in this currency ("{0:0.00} EUR").</summary>
        public string Format { get; set; }
    }

    public class TaxRuleRecord : TaxRuleDto, IRecord
    {
        public int Id { get; set; }
        public int EntityId { get; set; }
    }

    public class RecurringDurationRecord : RecurringDurationEntityDto, IRecord
    {
        public int Id { get => RecurringDurationId; set => RecurringDurationId = value; }
    }

    public class ItemRecurringDurationRecord : ItemRecurringDurationDto, IRecord
    {
    }

    public class PlanRecord : Plan, IRecord
    {
        /// <summary>False for a copy of another plan; a draft waits to be imported.</summary>
        public bool IsOriginal { get; set; } = true;
        public bool IsDraft { get; set; }
        /// <summary>The users the plan is assigned to for consolidated billing.</summary>
        public List<int> AssignedUserIds { get; set; } = new List<int>();
    }

    /// <summary>A plan sold to a user.</summary>
    public class SoldPlanRecord : IRecord
    {
        public int Id { get; set; }
        public int PlanId { get; set; }
        public int UserId { get; set; }
    }

    public class GatewayRecord : GatewayDto, IRecord
    {
        public int OwnerId { get; set; }
        public List<GatewayConfigVariablesDto> Variables { get; set; } = new List<GatewayConfigVariablesDto>();
        /// <summary>The currency each user pays through this gateway in.</summary>
        public Dictionary<int, int> UserCurrencies { get; set; } = new Dictionary<int, int>();
    }

    public class ResourceRecord : AddUpdateResourceDto, IRecord
    {
    }

    public class BaseOsTypeRecord : BaseOsTypeDto, IRecord
    {
    }

    public partial class InMemoryBackend : IBillingConfigTransaction, ICurrencyTransaction, ITaxRuleTransaction, IRecurringDurationsTransaction,
        IItemRecurringDurationsTransaction, IPlanTransaction, ISoldPlanTransaction, IGatewayTransaction, IResourceTransaction, IBillingServicesTransaction
    {
        public Table<BillingConfigRecord> BillingConfigs { get; } = new Table<BillingConfigRecord>();
        public Table<CurrencyRecord> Currencies { get; } = new Table<CurrencyRecord>();
        /// <summary>Each entity's default currency, and the currencies each entity marked favourite.</summary>
        public ConcurrentDictionary<int, CurrencyConfigDto> CurrencyConfigs { get; } = new ConcurrentDictionary<int, CurrencyConfigDto>();
        public ConcurrentDictionary<string, bool> FavouriteCurrencies { get; } = new ConcurrentDictionary<string, bool>();
        public Table<TaxRuleRecord> TaxRules { get; } = new Table<TaxRuleRecord>();
        public Table<RecurringDurationRecord> RecurringDurations { get; } = new Table<RecurringDurationRecord>();
        public Table<ItemRecurringDurationRecord> ItemRecurringDurations { get; } = new Table<ItemRecurringDurationRecord>();
        public Table<PlanRecord> Plans { get; } = new Table<PlanRecord>();
        public Table<SoldPlanRecord> SoldPlans { get; } = new Table<SoldPlanRecord>();
        public Table<GatewayRecord> Gateways { get; } = new Table<GatewayRecord>();
        public Table<ResourceRecord> Resources { get; } = new Table<ResourceRecord>();
        public Table<BaseOsTypeRecord> BaseOsTypes { get; } = new Table<BaseOsTypeRecord>();

        private BillingConfigRecord BillingConfigOf(int? entityId) =>
            BillingConfigs.All().FirstOrDefault(c => c.EntityId == (entityId ?? 1)) ?? BillingConfigs.Add(new BillingConfigRecord { EntityId = entityId ?? 1 });

        private int EntityOf(int userId) => Users.Find(userId)?.CustomerId is int id && id > 0 ? id : 1;

        #region IBillingConfigTransaction

        public int AddOrUpdateBillingConfigDetails(int billingConfigId, int entityId, string email, string smtpHost, string securityType, int sMTPPort, string smtpPassword, string pOP3EmailServerAddress, string iMAPEmailServerAddress, string timeZone, string defaultLanguage, int hashCode, bool billingStatus, string taxStatus, int currencyId, string systemEmail, string gatewayStatus, bool markAsPaid, bool preventClientAccess, bool enableTax, string address, string apartment, bool isEnabledAutoReminders, string manualPaymentType)
        {
            var config = billingConfigId > 0 ? BillingConfigs.Find(billingConfigId) : BillingConfigOf(entityId > 0 ? entityId : (int?)null);
            if (config == null)
                return 0;
            config.EntityId = entityId > 0 ? entityId : config.EntityId;
            (config.Email, config.SmtpHost, config.SecurityType, config.SMTPPort, config.SmtpPassword) = (email, smtpHost, securityType, sMTPPort, smtpPassword);
            (config.POP3EmailServerAddress, config.IMAPEmailServerAddress, config.TimeZone, config.DefaultLanguage) = (pOP3EmailServerAddress, iMAPEmailServerAddress, timeZone, defaultLanguage);
            (config.DefaultNotificationChannel, config.BillingStatus, config.TaxStatus, config.CurrencyId, config.SystemEmail) = (hashCode, billingStatus, taxStatus, currencyId, systemEmail);
            (config.GatewayStatus, config.MarkAsPaid, config.PreventClientAccess, config.EnableTax) = (gatewayStatus, markAsPaid, preventClientAccess, enableTax);
            (config.Address, config.Apartment, config.IsEnabledAutoReminders, config.ManualPaymentType) = (address, apartment, isEnabledAutoReminders, manualPaymentType);
            return config.Id;
        }

        public int SetupDefaultInvoiceDateFormats(int configId, List<int> dateFormatIds, int apiLoginId)
        {
            var config = BillingConfigs.Find(configId);
            if (config == null)
                return 0;
            config.DateFormatIds = dateFormatIds ?? new List<int>();
            config.ApiLoginId = apiLoginId;
            return config.Id;
        }

        public object GetBillignConfig(int? entityId, int? selectedUserId, int userId) => BillingConfigOf(selectedUserId > 0 ? EntityOf(selectedUserId.Value) : entityId);

        public UserBillingSettingsResult GetUserBillingSettings(int userId, int? entityId, int userId2)
        {
            var user = Users.Find(userId) ?? throw new NotFoundException($"No user {userId}.");
            var config = BillingConfigOf(entityId);
            return new UserBillingSettingsResult { UserId = userId, CurrencyId = config.CurrencyId, BillingStatus = config.BillingStatus, BillingCycleType = user.BillingCycleType, Credit = user.BillingConfig };
        }

        public BillingConfigDto AddOrUpdateBillingStatus(int? entityId, bool isStatus)
        {
            var config = BillingConfigOf(entityId);
            config.BillingStatus = isStatus;
            return config;
        }

        public void AddOrUpdateTaxStatus(int? entityId, bool isStatus) => BillingConfigOf(entityId).EnableTax = isStatus;

        public void AddOrUpdateGatewayStatus(int? entityId, bool isStatus) => BillingConfigOf(entityId).GatewaysOn = isStatus;

        public CurrencyProfileResult GetCurrencyProfile(int ownerId)
        {
            var currency = Currencies.Find(GetCurrencyConfig(EntityOf(ownerId)) is CurrencyConfigDto c ? c.CurrencyId : 0);
            return currency == null
                ? new CurrencyProfileResult { CurrencyFactor = 1 }
                : new CurrencyProfileResult { CurrencyFactor = currency.ExchangeRate, CurrencyFormat = currency.Format, CurrencyView = currency.Symbol };
        }

        public NewUserResult UpdateUserBillingConfig(int userId, int userId2, UserBillingCreditDto userBillingConfig) =>
            WithUser(userId, userId2, user => user.BillingConfig = userBillingConfig);

        public object GetUserBillingConfig(int apiUserId, int userId) => InTree(apiUserId, userId) ? Users.Find(userId).BillingConfig ?? new UserBillingCreditDto() : null;

        public void GetCurrencyCode(string loginGatewayCode, out string currencyCode, out string currency)
        {
            var found = Currencies.Find(Gateways.All().FirstOrDefault(g => g.GatewayCode == loginGatewayCode)?.CurrencyId ?? 0);
            currencyCode = found?.Code;
            currency = found?.Name;
        }

        #endregion

        #region ICurrencyTransaction

        public void UpdateDefaultCurrencyConfig(int arg0, int currencyId, int arg2, int apiLoginId)
        {
            if (Currencies.Find(currencyId) == null)
                throw new BadRequestException($"No currency {currencyId}.");
            CurrencyConfigs[arg0] = new CurrencyConfigDto { CurrencyId = currencyId, ApiLoginId = apiLoginId };
        }

        public object GetCurrencyConfig(int arg0) => CurrencyConfigs.TryGetValue(arg0, out var config) ? config : null;

        private T WithFavourite<T>(int entityId, CurrencyRecord currency) where T : CurrencyDto, new()
        {
            var dto = Mapper.Map<T>(currency);
            dto.IsFavourite = FavouriteCurrencies.ContainsKey($"{entityId}/{currency.Id}");
            return dto;
        }

        public CurrencyDetailsResult GetCurrencyDetails(int arg0, int currencyId) =>
            Currencies.Find(currencyId) is CurrencyRecord c ? WithFavourite<CurrencyDetailsResult>(arg0, c) : throw new NotFoundException($"No currency {currencyId}.");

        public Tuple<List<CurrencyDto>, CurrencyConfigDto> GetCurrencies(int entityId, bool isFavourite) => Tuple.Create(
            Currencies.All().Select(c => WithFavourite<CurrencyDto>(entityId, c)).Where(c => !isFavourite || c.IsFavourite).ToList(),
            (CurrencyConfigDto)GetCurrencyConfig(entityId));

        public void UpdateCurrencyFavoriteState(int currencyId, bool isFavourite, int arg2)
        {
            if (Currencies.Find(currencyId) == null)
                throw new NotFoundException($"No currency {currencyId}.");
            if (isFavourite)
                FavouriteCurrencies[$"{arg2}/{currencyId}"] = true;
            else
                FavouriteCurrencies.TryRemove($"{arg2}/{currencyId}", out _);
        }

        #endregion

        #region ITaxRuleTransaction

        private TaxRuleRecord TaxRule(int taxRuleId) => TaxRules.Find(taxRuleId) ?? throw new NotFoundException($"No tax rule {taxRuleId}.");

        public object AddTaxRule(int? entityId, string taxRuleName, decimal tax1Values, bool tax1Checked, decimal tax2Values, bool tax2Checked, bool showTax1OnInvoice, int hashCode, bool enableForDefaultItems, int hashCode2, bool isDefault, int apiLoginId)
        {
            var rule = TaxRules.Add(new TaxRuleRecord { EntityId = entityId ?? 1 });
            UpdateTaxRule(rule.Id, taxRuleName, tax1Checked, tax2Checked, tax1Values, tax2Values, showTax1OnInvoice, hashCode, enableForDefaultItems, hashCode2, isDefault, apiLoginId);
            return rule;
        }

        public void UpdateTaxRule(int taxRuleId, string taxRuleName, bool tax1Checked, bool tax2Checked, decimal tax1Values, decimal tax2Values, bool showTax1OnInvoice, int hashCode, bool enableForDefaultItems, int hashCode2, bool isDefault, int apiLoginId)
        {
            var rule = TaxRule(taxRuleId);
            if (isDefault)
                foreach (var other in TaxRules.All().Where(r => r.EntityId == rule.EntityId))
                    other.IsDefault = false;
            (rule.TaxRuleName, rule.Tax1Checked, rule.Tax2Checked, rule.Tax1Values, rule.Tax2Values) = (taxRuleName, tax1Checked, tax2Checked, tax1Values, tax2Values);
            (rule.ShowTax1OnInvoice, rule.TaxBalanceType, rule.EnableForDefaultItems, rule.TaxApplicability, rule.IsDefault, rule.ApiLoginId) =
                (showTax1OnInvoice, hashCode, enableForDefaultItems, hashCode2, isDefault, apiLoginId);
        }

        public object GetTaxRuleDetails(int taxRuleId, int? entityId, int userId) => TaxRule(taxRuleId);

        public AllTaxRulesResult GetAllTaxRules(int arg0, int? selectedUserId, int userId) => new AllTaxRulesResult
        {
            TaxRuleDtos = TaxRules.All().Where(r => r.EntityId == (selectedUserId > 0 ? EntityOf(selectedUserId.Value) : arg0)).ToList(),
            StatusDto = new { BillingConfigOf(arg0).EnableTax }
        };

        public void DeleteTaxRule(int taxRuleId) => TaxRules.Remove(TaxRule(taxRuleId).Id);

        #endregion

        #region IRecurringDurationsTransaction, IItemRecurringDurationsTransaction

        private RecurringDurationRecord RecurringDuration(int id) => RecurringDurations.Find(id) ?? throw new NotFoundException($"No recurring duration {id}.");

        public object GetRecurringDurationList(string recurringType, int? entityId, int userId) =>
            RecurringDurations.All().Where(d => string.Equals(d.RecurringType, recurringType, StringComparison.OrdinalIgnoreCase) && (d.EntityId == null || d.EntityId == (entityId ?? 1))).ToList();

        public object AddRecurringDuration(RecurringDurationEntityDto arg0, int? entityId, int apiLoginId)
        {
            if (arg0.Duration < 1)
                throw new BadRequestException("A recurring duration lasts a month or more.");
            var duration = Mapper.Map<RecurringDurationRecord>(arg0);
            duration.Id = 0;
            duration.EntityId = entityId ?? 1;
            return RecurringDurations.Add(duration);
        }

        public object UpdateRecurringDuration(int recurringDurationId, int recurringDurationId2, string displayName, int duration, bool isEditable, bool isEnabled, int? entityId, int apiLoginId)
        {
            var record = RecurringDuration(recurringDurationId);
            if (!record.IsEditable)
                throw new BadRequestException($"Recurring duration {recurringDurationId} can't be changed.");
            (record.DisplayName, record.Duration, record.IsEditable, record.IsEnabled) = (displayName, duration, isEditable, isEnabled);
            return record;
        }

        public object GetRecurringDurationDetails(int recurringDurationId, int? entityId, int userId) => RecurringDuration(recurringDurationId);

        public object DeleteRecurring(int recurringDurationId, int? entityId, int apiLoginId)
        {
            if (ItemRecurringDurations.All().Any(i => i.RecurringDurationId == recurringDurationId))
                throw new BadRequestException($"Items are sold for recurring duration {recurringDurationId}.");
            return RecurringDurations.Remove(RecurringDuration(recurringDurationId).Id);
        }

        public object GetItemRecurringDurations(int sourceItemId, string sourceItemType, int? entityId, int userId) =>
            ItemRecurringDurations.All().Where(i => i.ItemId == sourceItemId && string.Equals(i.ItemType, sourceItemType, StringComparison.OrdinalIgnoreCase)).ToList();

        public ItemRecurringDurationDto Get(int itemId, bool activeOnly) => ItemRecurringDurations.All().FirstOrDefault(i => i.ItemId == itemId && (!activeOnly || i.IsActive));

        public ItemRecurringDurationDto Get(int sourceItemId)
        {
            var item = ItemRecurringDurations.All().FirstOrDefault(i => i.ItemId == sourceItemId);
            if (item != null)
                item.IsSuccess = true;
            return item ?? new ItemRecurringDurationDto { ItemId = sourceItemId };
        }

        public void DeleteById(int id) => ItemRecurringDurations.Remove(id);

        #endregion

        #region IPlanTransaction, ISoldPlanTransaction

        private bool PlanVisible(PlanRecord plan, int apiUserId) => InTree(apiUserId, plan.OwnerId) || InTree(plan.OwnerId, apiUserId);

        public bool IsPlanNameExist(string displayName) => Plans.All().Any(p => string.Equals(p.DisplayName, displayName, StringComparison.OrdinalIgnoreCase));

        public bool IsPlanNameExist(string displayName, int planId) => Plans.All().Any(p => p.Id != planId && string.Equals(p.DisplayName, displayName, StringComparison.OrdinalIgnoreCase));

        public PlanResult AddPlan(List<PlanDto> models)
        {
            var plan = Mapper.Map<PlanRecord>(models.First().Plan);
            plan.Id = 0;
            plan.OwnerId = models.First().UserId;
            return new PlanResult { IsSuccess = true, Item = Plans.Add(plan) };
        }

        public Plan GetPlanDetails(int id, int apiUserId) => Plans.Find(id) is PlanRecord p && PlanVisible(p, apiUserId) ? p : null;

        public Plan GetPlanDetails(int planId, int apiUserId, int maxValue, bool originalPlansOnly) =>
            Plans.Find(planId) is PlanRecord p && PlanVisible(p, apiUserId) && (!originalPlansOnly || p.IsOriginal) ? p : null;

        public bool IsItemBeingEditable(int apiUserId, int id) => Plans.Find(id) is PlanRecord p && !p.IsDraft && InTree(apiUserId, p.OwnerId);

        public PlanResult UpdatePlan(int planId, List<PlanDto> models)
        {
            var plan = Plans.Find(planId);
            if (plan == null)
                return new PlanResult { Message = $"No plan {planId}." };
            var (ownerId, isOriginal, isDraft) = (plan.OwnerId, plan.IsOriginal, plan.IsDraft);
            Mapper.Map(models.First().Plan, plan);
            (plan.Id, plan.OwnerId, plan.IsOriginal, plan.IsDraft) = (planId, ownerId, isOriginal, isDraft);
            return new PlanResult { IsSuccess = true, Item = plan };
        }

        public bool IsInUsed(int planId) => SoldPlans.All().Any(s => s.PlanId == planId);

        public bool IsPlanExists(int planId, bool arg1, int apiUserId) => Plans.Find(planId) is PlanRecord p && (!arg1 || p.OwnerId == apiUserId);

        public bool IsItemAssignedToUserForConsolidation(int planId, int apiUserId) => Plans.Find(planId)?.AssignedUserIds.Count > 0;

        public bool DeleteRecord(RequestBaseDto<PlanDto> arg0) => Plans.Remove(arg0.EntityModel.Plan.Id);

        public List<Plan> GetPlansList(PlanSearchDto searchDto, bool originalPlansOnly) =>
            Plans.All().Where(p => !p.IsDraft && (!originalPlansOnly || p.IsOriginal) && PlanVisible(p, searchDto.ConditionalApiUserId))
                .Where(p => searchDto.OwnerId == 0 || p.OwnerId == searchDto.OwnerId)
                .Where(p => Contains(p.DisplayName, searchDto.DisplayName))
                .Cast<Plan>().ToList();

        public PlanResult UpdatePlanForImport(string selectedPlans, int apiUserId)
        {
            var drafts = (selectedPlans ?? "").Split('-').Select(id => Plans.Find(int.TryParse(id, out var planId) ? planId : 0)).ToList();
            if (drafts.Count == 0 || drafts.Any(p => p == null || !p.IsDraft))
                return new PlanResult { Message = $"Plans {selectedPlans} are no drafts to import." };
            foreach (var plan in drafts)
                (plan.IsDraft, plan.OwnerId) = (false, apiUserId);
            return new PlanResult { IsSuccess = true, Item = drafts.Last(), Message = $"{drafts.Count} plans imported." };
        }

        public PlanResult CopyPlan(int planId, int apiUserId)
        {
            var plan = Plans.Find(planId);
            if (plan == null || !PlanVisible(plan, apiUserId))
                return new PlanResult { Message = $"No plan {planId}." };
            var copy = Mapper.Map<PlanRecord>(plan);
            (copy.Id, copy.OwnerId, copy.IsOriginal, copy.DisplayName, copy.AssignedUserIds) = (0, apiUserId, false, plan.DisplayName + " (copy)", new List<int>());
            return new PlanResult { IsSuccess = true, Item = Plans.Add(copy) };
        }

        public int GetCount(bool originalPlansOnly) => SoldPlans.All().Count(s => !originalPlansOnly || Plans.Find(s.PlanId)?.IsOriginal == true);

        public int GetCountByOwnerId(StatsUserSearchDto statsUserSearchDto) => SoldPlans.All().Count(s => Plans.Find(s.PlanId)?.OwnerId == statsUserSearchDto.OwnerId);

        #endregion

        #region IGatewayTransaction

        private GatewayRecord Gateway(int gatewayId, int ownerId) => Gateways.Find(gatewayId) is GatewayRecord g && g.OwnerId == ownerId ? g : null;

        public List<GatewayDto> GetAllGateways(GatewaySearchDto searchDto, int apiUserId) => Gateways.All().Where(g => apiUserId == 0 || g.OwnerId == apiUserId).Cast<GatewayDto>().ToList();

        public GatewayDto GetGatewaySettings(int gatewayId, int ownerId) => Gateway(gatewayId, ownerId);

        public EGatewayResponse AddGatewaySettings(GatewayDto input, int ownerId)
        {
            if (Gateways.All().Any(g => g.OwnerId == ownerId && string.Equals(g.Name, input.Name, StringComparison.OrdinalIgnoreCase)))
                return EGatewayResponse.Failed;
            var gateway = Mapper.Map<GatewayRecord>(input);
            (gateway.Id, gateway.OwnerId) = (0, ownerId);
            Gateways.Add(gateway);
            return EGatewayResponse.Added;
        }

        public bool EditGatewaySettings(GatewayDto input, int ownerId)
        {
            var gateway = Gateway(input.Id, ownerId);
            if (gateway == null)
                return false;
            Mapper.Map(input, gateway);
            return true;
        }

        public int DeleteGateway(int gatewayId, int ownerId) =>
            (int)(Gateway(gatewayId, ownerId) != null && Gateways.Remove(gatewayId) ? EGatewayResponse.Deleted : EGatewayResponse.NotFound);

        public List<UserGatewayDto> GetUserGateways(UserGatewaySearchDto searchDto, int ownerId) =>
            Gateways.All().Where(g => g.OwnerId == ownerId && g.IsEnabled)
                .SelectMany(g => g.Variables.Where(v => v.UserId > 0 && (searchDto?.UserId is int u && u > 0 ? v.UserId == u : true)).Select(v => v.UserId.Value).Distinct()
                    .Select(userId => new UserGatewayDto { UserId = userId, GatewayId = g.Id, LoginGatewayCode = g.GatewayCode })).ToList();

        public List<GatewayConfigVariablesDto> GetGatewayConfigVariables(int gatewayId, int ownerId) => Gateway(gatewayId, ownerId)?.Variables ?? new List<GatewayConfigVariablesDto>();

        public bool AddGatewayConfigVariables(GatewayConfigVariablesDto input, int ownerId)
        {
            var gateway = Gateway(input.GatewayId, ownerId);
            if (gateway == null)
                return false;
            gateway.Variables.RemoveAll(v => v.VariableName == input.VariableName && v.UserId == input.UserId);
            gateway.Variables.Add(input);
            return true;
        }

        public bool AddUserGatewayConfig(GatewayConfigVariablesDto input, int ownerId, int userId, bool arg3)
        {
            if (!InTree(ownerId, userId))
                return false;
            input.UserId = userId;
            return AddGatewayConfigVariables(input, ownerId);
        }

        public bool AddUpdateUserGatewayCurrencySetting(GatewayCurrencySettingDto input, int userId, int ownerId)
        {
            var gateway = Gateway(input.GatewayId, ownerId);
            if (gateway == null || Currencies.Find(input.CurrencyId) == null || !InTree(ownerId, userId))
                return false;
            gateway.UserCurrencies[userId] = input.CurrencyId;
            return true;
        }

        #endregion

        #region IResourceTransaction, IBillingServicesTransaction

        private ResourceRecord Resource(int addonId, int conditionalApiUserId) =>
            Resources.Find(addonId) is ResourceRecord r && Sees(conditionalApiUserId, r.OwnerId) ? r : null;

        public GetResult Get(int arg0, int apiUserProfileId) => Resources.Find(arg0) is ResourceRecord r ? new GetResult { IsActive = r.IsActive, Type = r.ResourceType } : null;

        public List<AddUpdateResourceDto> GetAllResources(ResourceSearchDto searchDto, int conditionalApiUserId) =>
            Resources.All().Where(r => Resource(r.Id, conditionalApiUserId) != null)
                .Where(r => Contains(r.DisplayName, searchDto.DisplayName))
                .Where(r => string.IsNullOrEmpty(searchDto.ResourceType) || r.ResourceType == searchDto.ResourceType)
                .Where(r => string.IsNullOrEmpty(searchDto.ComponentName) || r.ComponentName == searchDto.ComponentName).Cast<AddUpdateResourceDto>().ToList();

        public AddUpdateResourceDto AddResource(AddUpdateResourceDto input, int apiUserId)
        {
            var resource = Mapper.Map<ResourceRecord>(input);
            (resource.Id, resource.OwnerId) = (0, apiUserId);
            return Resources.Add(resource);
        }

        public AddUpdateResourceDto UpdateResource(int addonId, AddUpdateResourceDto input, int conditionalApiUserId)
        {
            var resource = Resource(addonId, conditionalApiUserId);
            if (resource == null)
                return null;
            var ownerId = resource.OwnerId;
            Mapper.Map(input, resource);
            (resource.Id, resource.OwnerId) = (addonId, ownerId);
            return resource;
        }

        public bool DeleteResource(int addonId, int conditionalApiUserId)
        {
            if (Resource(addonId, conditionalApiUserId) == null)
                return false;
            if (ItemRecurringDurations.All().Any(i => i.ItemId == addonId && i.ItemType == "Resource" && i.IsActive))
                throw new BadRequestException($"Resource {addonId} is sold.");
            return Resources.Remove(addonId);
        }

        public AddUpdateResourceDto GetResourceDetails(int addonId, int conditionalApiUserId) => Resource(addonId, conditionalApiUserId);

        public List<BaseOsTypeDto> GetBaseOsTypes(string componentName, BaseOsSearchDto searchDto) =>
            BaseOsTypes.All().Where(t => componentName == null || string.Equals(t.ComponentName, componentName, StringComparison.OrdinalIgnoreCase))
                .Where(t => Contains(t.Name, searchDto?.Name))
                .Where(t => string.IsNullOrEmpty(searchDto?.OsFamily) || t.OsFamily == searchDto.OsFamily).Cast<BaseOsTypeDto>().ToList();

        public BaseOsTypeDto GetBaseOsTypeDetails(int baseOsTypeId) => BaseOsTypes.Find(baseOsTypeId);

        public BaseOsTypeDto CopyBaseOsType(int baseOsTypeId)
        {
            if (!(BaseOsTypes.Find(baseOsTypeId) is BaseOsTypeRecord type))
                return null;
            var copy = Mapper.Map<BaseOsTypeRecord>(type);
            (copy.Id, copy.Name) = (0, type.Name + " (copy)");
            return BaseOsTypes.Add(copy);
        }

        public BaseOsTypeDto EditBaseOsType(int baseOsTypeId, BaseOsTypeDto input)
        {
            if (!(BaseOsTypes.Find(baseOsTypeId) is BaseOsTypeRecord type))
                return null;
            Mapper.Map(input, type).Id = baseOsTypeId;
            return type;
        }

        public BaseOsTypeDto EnableDisableBaseOsType(int baseOsTypeId)
        {
            var type = BaseOsTypes.Find(baseOsTypeId);
            if (type != null)
                type.IsEnabled = !type.IsEnabled;
            return type;
        }

        public bool DeleteBaseOsType(int baseOsTypeId) => BaseOsTypes.Remove(baseOsTypeId);

        public object GetSettingsForAddingVm(int userId, string platform, int organizationId)
        {
            if (Users.Find(userId) == null)
                throw new NotFoundException($"No user {userId}.");
            var hosts = Servers.All().Where(s => s.RoleId == VirtualizationServerRole.HostServer && (s.OwnerId == null || s.OwnerId == userId))
                .Where(s => platform == null || string.Equals(s.PackageName, platform, StringComparison.OrdinalIgnoreCase))
                .Where(s => organizationId == 0 || s.OrganizationId == organizationId);
            return new
            {
                Servers = hosts.Select(s => new { s.Id, s.SystemName, DataStores = s.Drives.Where(d => d.IsReady).ToList() }).ToList(),
                BaseOsTypes = BaseOsTypes.All().Where(t => t.IsEnabled).ToList(),
                Resources = Resources.All().Where(r => r.IsActive && r.ComponentName == "VirtualMachine").ToList()
            };
        }

        public BillingServicesForUserResult GetBillingServicesForUser(int userId, int userId2) =>
            InTree(userId, userId2) ? new BillingServicesForUserResult { CMPLimit = Users.Find(userId2).BillingConfig?.CMPLimit ?? 0 } : throw new NotFoundException($"User {userId2} is not in your permitted tree.");

        #endregion
    }
}
