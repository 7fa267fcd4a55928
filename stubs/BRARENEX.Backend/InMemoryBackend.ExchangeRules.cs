// Stand-in for the control panel's backend (see InMemoryBackend.cs): the mail rules of hosted
// Exchange organizations (journal rules, blocked domains, disclaimers; one of each kind per
// organization) and the triggers run when the organizations' recipients change.
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Trigges;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend : IExchangeJournalRuleTransaction, IExchangeBlockedDomainRuleTransaction, IExchangeMialDisclaimerTransaction, ITriggersTransaction
    {
        public Dictionary<int, ExchangeJournalRuleDto> JournalRules { get; } = new Dictionary<int, ExchangeJournalRuleDto>();
        public Dictionary<int, ExchangeBlockedDomainRuleDto> BlockedDomainRules { get; } = new Dictionary<int, ExchangeBlockedDomainRuleDto>();
        public Dictionary<int, ExchangeMailDisclaimerDto> MailDisclaimers { get; } = new Dictionary<int, ExchangeMailDisclaimerDto>();
        public Table<TriggerRecord> Triggers { get; } = new Table<TriggerRecord>();

        private static T Rule<T>(Dictionary<int, T> rules, int organizationId) =>
            rules.TryGetValue(organizationId, out var rule) ? rule : throw new NotFoundException($"Organization {organizationId} has no such rule.");

        private static T AddRule<T>(Dictionary<int, T> rules, int organizationId, T rule)
        {
            if (rules.ContainsKey(organizationId))
                throw new ConflictException($"Organization {organizationId} has such a rule.");
            return rules[organizationId] = rule;
        }

        private static T UpdateRule<T>(Dictionary<int, T> rules, int organizationId, T rule)
        {
            Rule(rules, organizationId);
            return rules[organizationId] = rule;
        }

        private static void DeleteRule<T>(Dictionary<int, T> rules, int organizationId)
        {
            if (!rules.Remove(organizationId))
                throw new NotFoundException($"Organization {organizationId} has no such rule.");
        }

        public List<ExchangeJournalRuleDto> GetAllExchangeJournalRules(ExchangeJournalRuleSearchDto searchDto) =>
            JournalRules.Where(r => searchDto?.OrganizationId == null || r.Key == searchDto.OrganizationId).Select(r => r.Value).ToList();

        public void DeleteExchangeJournalRule(int organizationId) => JournalRules.Remove(organizationId);

        public ExchangeBlockedDomainRuleDto AddExchangeBlockedDomainRule(ExchangeBlockedDomainRuleDto input) => AddRule(BlockedDomainRules, input.OrganizationId, input);

        public List<ExchangeBlockedDomainRuleDto> GetExchangeBlockedDomainRules(ExchangeBlockedDomainRuleSearchDto searchDto) =>
            BlockedDomainRules.Values.Where(r => searchDto.OrganizationId == null || r.OrganizationId == searchDto.OrganizationId).ToList();

        public void DeleteExchangeBlockedDomainRule(int organizationId) => DeleteRule(BlockedDomainRules, organizationId);
        public void EnableDisableExchangeBlockedDomainRule(int organizationId, bool isEnabled) => Rule(BlockedDomainRules, organizationId).IsEnabled = isEnabled;
        public ExchangeBlockedDomainRuleDto UpdateExchangeBlockedDomainRule(ExchangeBlockedDomainRuleDto input) => UpdateRule(BlockedDomainRules, input.OrganizationId, input);
        public ExchangeBlockedDomainRuleDto GetBlockedDomainRuleDetails(int organizationId) => Rule(BlockedDomainRules, organizationId);

        public ExchangeMailDisclaimerDto AddExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerDto input)
        {
            input.OrganizationId = organizationId;
            return AddRule(MailDisclaimers, organizationId, input);
        }

        public List<ExchangeMailDisclaimerDto> GetAllExchangeMailDisclaimers(int organizationId, ExchangeMailDisclaimerSearchDto searchDto) =>
            MailDisclaimers.TryGetValue(organizationId, out var disclaimer) ? new List<ExchangeMailDisclaimerDto> { disclaimer } : new List<ExchangeMailDisclaimerDto>();

        public void DeleteExchangeMailDisclaimer(int organizationId) => DeleteRule(MailDisclaimers, organizationId);
        public void EnableDisableExchangeMailDisclaimer(int organizationId, bool isEnabled) => Rule(MailDisclaimers, organizationId).IsEnabled = isEnabled;

        public ExchangeMailDisclaimerDto UpdateExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerDto input)
        {
            input.OrganizationId = organizationId;
            return UpdateRule(MailDisclaimers, organizationId, input);
        }

        // Triggers. Their entities are the kinds of recipients; an entity's tags are the values a
        // recipient record holds.

        private static readonly string[] TriggerEntities = { RecipientKinds.Mailbox, RecipientKinds.ResourceMailbox, RecipientKinds.DistributionList, RecipientKinds.MailContact, RecipientKinds.PublicFolder };

        private TriggerRecord Trigger(int apiUserId, int triggerId) =>
            Triggers.Find(triggerId) is TriggerRecord t && (apiUserId == 0 || t.OwnerId == apiUserId) ? t : throw new NotFoundException($"Trigger {triggerId} was not found.");

        private static TriggerDto ToDto(TriggerRecord t) => new TriggerDto { TriggerId = t.Id, TriggerName = t.TriggerName, TriggerEntityId = t.TriggerEntityId, ActionName = t.ActionName, IsActive = t.IsActive };

        private static int TriggerEntity(int triggerEntityId) =>
            triggerEntityId >= 1 && triggerEntityId <= TriggerEntities.Length ? triggerEntityId : throw new NotFoundException($"Trigger entity {triggerEntityId} was not found.");

        public List<TriggerDto> GetAllTriggers(int apiUserId, TriggerSearchDto searchDto) =>
            Triggers.All().Where(t => (apiUserId == 0 || t.OwnerId == apiUserId) && (searchDto.TriggerEntityId == null || t.TriggerEntityId == searchDto.TriggerEntityId)).Select(ToDto).ToList();

        public TriggerDto AddTrigger(int apiUserId, TriggerDto input) =>
            ToDto(Triggers.Add(new TriggerRecord { OwnerId = apiUserId, TriggerName = input.TriggerName, TriggerEntityId = TriggerEntity(input.TriggerEntityId), ActionName = input.ActionName, IsActive = input.IsActive }));

        public TriggerDto UpdateTrigger(int apiUserId, TriggerDto input)
        {
            var trigger = Trigger(apiUserId, input.TriggerId);
            trigger.TriggerName = input.TriggerName;
            trigger.TriggerEntityId = TriggerEntity(input.TriggerEntityId);
            trigger.ActionName = input.ActionName;
            trigger.IsActive = input.IsActive;
            return ToDto(trigger);
        }

        public TriggerDto GetTriggerDetails(int apiUserId, int triggerId) => ToDto(Trigger(apiUserId, triggerId));
        public void DeleteTrigger(int apiUserId, int triggerId) => Triggers.Remove(Trigger(apiUserId, triggerId).Id);

        public List<TriggerEntityDto> GetAllTriggerEntities() => TriggerEntities.Select((name, i) => new TriggerEntityDto { TriggerEntityId = i + 1, Name = name }).ToList();

        public List<string> GetTriggerTags(int triggerEntityId, TriggerTagsSearchDto searchDto)
        {
            TriggerEntity(triggerEntityId);
            return typeof(RecipientRecord).GetProperties().Where(p => p.PropertyType == typeof(string) || p.PropertyType.IsValueType)
                .Select(p => "{" + p.Name + "}")
                .Where(tag => Contains(tag, searchDto.Search)).ToList();
        }

        /// <summary>The actions the triggers of the entity run.</summary>
        public List<string> GetTriggerActions(int triggerEntityId, TriggerSearchDto searchDto) =>
            Triggers.All().Where(t => t.TriggerEntityId == TriggerEntity(triggerEntityId) && !string.IsNullOrEmpty(t.ActionName)).Select(t => t.ActionName).Distinct().ToList();
    }

    public class TriggerRecord : IRecord
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public string TriggerName { get; set; }
        public int TriggerEntityId { get; set; }
        public string ActionName { get; set; }
        public bool IsActive { get; set; }
    }
}
