/*
 * Runs RulesEngine workflows against an operating system or database description and turns the
 * rule results into a ComplianceResult. Each public method records a usage-data enter event and
 * exit event around the run. It builds a fresh engine from the given workflows and the shared
 * settings, then runs the workflow named by the enum value. Exactly one rule must succeed. Its
 * action output is either empty, meaning compliant, or a policy procedure. The notification
 * limiter or an expiration date not yet passed can turn that procedure's action into None.
 */
using CertifiedVersionEngine.Client.UsageData;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.Models;
using CertifiedVersionEngine.NotificationLimiter;
using CertifiedVersionEngine.Store;
using RulesEngine;
using RulesEngine.Extensions;
using RulesEngine.Models;
using Serilog;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core.Exceptions;
using System.Threading.Tasks;

namespace CertifiedVersionEngine.PolicyHandler
{
    public class RuleEvaluator : IRuleEvaluator
    {
        private readonly RuleEvaluationSettings _ruleEvaluationSettings;
        private readonly IUsageDataService _usageDataService;
        private readonly INotificationLimitHandler _notificationLimitHandler;
        private readonly NotificationConfig _notificationConfig;
        #region ctor
        public RuleEvaluator(RuleEvaluationSettings ruleEvaluationSettings,
                             IUsageDataService usageDataService, 
                             INotificationLimitHandler notificationLimitHandler, 
                             NotificationConfig notificationConfig)
        {
            _ruleEvaluationSettings = ruleEvaluationSettings;
            _usageDataService = usageDataService;
            _notificationLimitHandler = notificationLimitHandler;
            _notificationConfig = notificationConfig;
        }
        #endregion ctor

        public async Task<ComplianceResult> EvaluateOsPolicyAsync(IEnumerable<WorkflowRules> rules, 
                                                                   DataModel.Enums.OperatingSystemWorkflow operatingSystemWorkflow, 
                                                                   DataModel.OperatingSystem operatingSystem)
        {
            // The token returned here pairs this enter event with the exit event recorded before
            // returning.
            System.Guid featureToken = _usageDataService.FeatureEnterEvent(Feature.DataRetrieveOSPolicy);                  

            // A new engine is built on every call from the workflows supplied.
            RulesEngine.RulesEngine rulesEngine = new RulesEngine.RulesEngine(rules.ToArray(), reSettings: _ruleEvaluationSettings.Settings);
            List<RuleResultTree> resultList = null;
            ComplianceResult complianceResult = null;
            try
            {               
                // The enum value's name selects the workflow, so the workflow names in the rules
                // must match it.
                resultList = await rulesEngine.ExecuteAllRulesAsync(operatingSystemWorkflow.ToString(), operatingSystem);
            }
            catch (ParseException mex)
            {
                Log.Information(mex.Message);
                complianceResult = new ComplianceResult { Result = ComplianceResult.ResultType.Error, Message = mex.Message };
            }

            // resultList is still null only after a parse failure, and then the Error result is
            // kept.
            if (resultList != null)
            {
                complianceResult = GetComplianceResult(resultList, PolicyType.OperatingSystem);
            }

            _usageDataService.FeatureExitEvent(featureToken, Feature.DataRetrieveOSPolicy);
            return complianceResult;
        }

        public async Task<ComplianceResult> EvaluateDbServerPolicyAsync(IEnumerable<WorkflowRules> rules, 
                                                                         DataModel.Enums.DatabaseServerWorkflow databaseServerWorkflow, 
                                                                         DataModel.Database database)
        {
            System.Guid featureToken = _usageDataService.FeatureEnterEvent(Feature.DataRetrieveDbServerPolicy);

            RulesEngine.RulesEngine rulesEngine = new RulesEngine.RulesEngine(rules.ToArray(), reSettings: _ruleEvaluationSettings.Settings);
            List<RuleResultTree> resultList = null;
            // Unlike the operating system path, this result exists before the run, and the catch
            // block fills it in.
            ComplianceResult complianceResult = new ComplianceResult();
            try
            {
                resultList = await rulesEngine.ExecuteAllRulesAsync(databaseServerWorkflow.ToString(), database);
            }
            catch (ParseException mex)
            {
                Log.Information(mex.Message);
                complianceResult.Result = ComplianceResult.ResultType.Error;
                complianceResult.Message = mex.Message;
            }

            if (resultList != null)
            {
                complianceResult = GetComplianceResult(resultList, PolicyType.DatabaseServer);
            }

            _usageDataService.FeatureExitEvent(featureToken, Feature.DataRetrieveDbServerPolicy);
            return complianceResult;
        }

        /// <summary>
        /// Maps the results of one workflow run to a single ComplianceResult tagged with the given
        /// policy type.
        /// </summary>
        private ComplianceResult GetComplianceResult(List<RuleResultTree> resultList, PolicyType policyType)
        {
            // Collects the ActionResult of every rule whose expression succeeded.
            List<ActionResult> actionResults = resultList
                                               .Where(x => x.IsSuccess)
                                               .Select(x => x.ActionResult)
                                               .ToList();
            int count = actionResults.Count();
            // Zero matches or several matches count as Error. For example, two successful rules
            // give the message "2 matching rules found."
            if (count != 1)
            {
                return new ComplianceResult
                {
                    Result = ComplianceResult.ResultType.Error,
                    Message = (count == 0 ? "No" : $"{count}") + " matching rules found."
                };
            }

            ComplianceResult complianceResult = null;
            // Exactly one rule succeeded at this point, so the callback runs and gets the engine's
            // message for that rule.
            resultList.OnSuccess(message =>
            {
                ActionResult actionResult = actionResults[0];

                // A rule with no output carries no procedure, so the system counts as compliant
                // and the engine message is shown.
                if (actionResult.Output == null)
                {
                    complianceResult = new ComplianceResult
                    {
                        Result = ComplianceResult.ResultType.Compliant,
                        Message = message,
                        PolicyType = policyType
                    };
                    return;
                }

                // Any other output is cast to PolicyProcedure, and the cast throws if it is some
                // other type.
                DataModel.PolicyProcedure policyProcedure = (DataModel.PolicyProcedure)actionResult.Output;
                // Remind-me-later is offered only for actions that are not mandatory and whose
                // notification settings allow it.
                complianceResult = new ComplianceResult
                {
                    Result = ComplianceResult.ResultType.NonCompliant,
                    Uuid = policyProcedure.Uuid,
                    AllowRemindMeLater = policyProcedure.Action != DataModel.Enums.Action.MandatoryUpdate && policyProcedure.Notification.AllowRemindMeLater,
                    NotificationMuteTimeInSeconds = _notificationConfig.NotificationMuteTimeInSeconds,
                    PolicyType = policyType
                };

                // Mandatory updates skip the limiter, so mutes, intervals and nag counts never
                // suppress them and their count is never raised.
                if (policyProcedure.Action != DataModel.Enums.Action.MandatoryUpdate)
                {
                    if (_notificationLimitHandler.HasNotificationLimit(policyProcedure, policyType))
                    {
                        complianceResult.Action = DataModel.Enums.Action.None;
                        return;
                    }
                }

                // This check runs after the limiter, so the count may already have gone up. An
                // expiration date of today or later gives Action None; for example, a procedure
                // expiring tomorrow is not acted on yet. Only a past date or no date lets the
                // action through.
                if (policyProcedure.ExpirationDate is not null && policyProcedure.ExpirationDate >= System.DateTime.Today)
                {
                    complianceResult.Action = DataModel.Enums.Action.None;
                    return;
                }

                // A missing Action becomes the enum's default value.
                complianceResult.Action = policyProcedure.Action.GetValueOrDefault();
                // The procedure's message is used only if it is present; otherwise Message stays
                // null for a non-compliant result.
                if (policyProcedure.Message != null)
                {
                    complianceResult.Message = policyProcedure.Message;
                }
            });

            return complianceResult;
        }
    }
}
