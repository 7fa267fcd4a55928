/*
 * Serves HTTP endpoints that check operating system and database server compliance against stored
 * policies, plus one that records a reminder request. Each check records usage-data enter and exit
 * events around its work. Between them it loads the current version and workflow from the version
 * engine, then evaluates matching policies in store order until one gives a non-Error result.
 * Before evaluating, each policy writes its mute time into the shared NotificationConfig.
 */
using CertifiedVersionEngine.Client.UsageData;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.Models;
using CertifiedVersionEngine.NotificationLimiter;
using CertifiedVersionEngine.PolicyHandler;
using CertifiedVersionEngine.Store;
using CertifiedVersionEngine.VersionEngine;
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace CertifiedVersionEngine.Controllers
{
    public class ComplianceController : Controller
    {
        private readonly IPolicyDataStore _policyDataStore;
        private readonly IRuleEvaluator _ruleEvaluator;
        private readonly IUsageDataService _usageDataService;
        private readonly IVersionEngine _versionEngine;
        private readonly INotificationLimitHandler _notificationLimitHandler;
        private readonly NotificationConfig _notificationConfig;

        public ComplianceController(IPolicyDataStore policyDataStore, IRuleEvaluator ruleEvaluator, IUsageDataService usageDataService, IVersionEngine versionEngine, INotificationLimitHandler notificationLimitHandler, NotificationConfig notificationConfig)
        {
            _policyDataStore = policyDataStore;
            _ruleEvaluator = ruleEvaluator;
            _usageDataService = usageDataService;
            _versionEngine = versionEngine;
            _notificationLimitHandler = notificationLimitHandler;
            _notificationConfig = notificationConfig;
        }

        [HttpGet]
        [Route("oscompliance")]
        public ComplianceResult CheckOsCompliance()
        {
            var eventUuid = _usageDataService.FeatureEnterEvent(Feature.DidCheckOsCompliance);
            var osInfo = _versionEngine.LoadOperatingSystemVersion();
            var osWorkflow = _versionEngine.LoadOperatingSystemWorkflow();

            ComplianceResult result = null;
            // If no policy has an OS section, the loop never runs and the fallback below is
            // returned.
            var policies = _policyDataStore.GetPolicies().Where(policy => policy.OperatingSystemPolicy != null);
            foreach (var policy in policies)
            {
                // This value is overwritten for each policy, so after the loop it holds the mute
                // time of the last policy evaluated.
                _notificationConfig.NotificationMuteTimeInSeconds = policy.NotificationMuteTimeInSeconds;
                // .Result blocks the request thread until evaluation completes; an exception
                // thrown by the evaluation arrives wrapped in AggregateException.
                result = _ruleEvaluator.EvaluateOsPolicyAsync(policy.OperatingSystemPolicy, osWorkflow, osInfo).Result;
                // If every policy returns Error, the last Error result is returned instead of the
                // fallback.
                if (result.Result != ComplianceResult.ResultType.Error)
                {
                    break;
                }
            }

            _usageDataService.FeatureExitEvent(aToken: eventUuid, feature: Feature.DidCheckOsCompliance);
            return result ?? new ComplianceResult()
            {
                Action = Action.Upgrade,
                Result = ComplianceResult.ResultType.Error,
                Message = "No valid policy found."
            };
        }

        [HttpGet]
        [Route("dbcompliance")]
        public ComplianceResult CheckDbCompliance(string platform, string version)
        {
            var eventUuid = _usageDataService.FeatureEnterEvent(Feature.DidCheckDatabaseServerCompliance);
            var databaseWorkflow = _versionEngine.LoadDatabaseServerWorkflow(platform);
            var database = _versionEngine.LoadDatabaseServerVersion(databaseWorkflow, version);

            ComplianceResult result = null;
            var policies = _policyDataStore.GetPolicies().Where(policy => policy.DatabaseServerPolicy != null);
            foreach (var policy in policies)
            {
                _notificationConfig.NotificationMuteTimeInSeconds = policy.NotificationMuteTimeInSeconds;
                // As in the OS check, the first non-Error result stops the loop.
                result = _ruleEvaluator.EvaluateDbServerPolicyAsync(policy.DatabaseServerPolicy, databaseWorkflow, database).Result;
                if (result.Result != ComplianceResult.ResultType.Error)
                {
                    break;
                }
            }

            _usageDataService.FeatureExitEvent(aToken: eventUuid, feature: Feature.DidCheckDatabaseServerCompliance);
            return result ?? new ComplianceResult()
            {
                Action = Action.Upgrade,
                Result = ComplianceResult.ResultType.Error,
                Message = "No valid policy found."
            };
        }

        [HttpGet]
        [Route("remindmelater")]
        public IActionResult RemindMeLater(string uuid, int policyType)
        {
            // The integer maps to PolicyType by value: 0 is OS, 1 is database server and 2 is
            // database client.
            _notificationLimitHandler.RemindMeLater(uuid, (PolicyType)policyType);
            return new NoContentResult();
        }
    }
}
