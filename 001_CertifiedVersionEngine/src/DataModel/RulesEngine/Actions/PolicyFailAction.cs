using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CertifiedVersionEngine.DataModel.Enums;
using Newtonsoft.Json.Linq;
using RulesEngine.Actions;
using RulesEngine.Models;

namespace CertifiedVersionEngine.DataModel.RulesEngine.Actions
{
    /// <summary>
    /// Runs when a rule that marks the checked version as failing the policy matches. The rule's
    /// OnSuccess context lists "Procedures"; the output is the first one for this license model and
    /// type, or null (compliant) when none applies.
    /// </summary>
    public class PolicyFailAction : ActionBase
    {
        public const string ProceduresContextName = "Procedures";

        private readonly LicenseModel _licenseModel;
        private readonly LicenseType _licenseType;

        public PolicyFailAction(LicenseModel licenseModel, LicenseType licenseType)
        {
            _licenseModel = licenseModel;
            _licenseType = licenseType;
        }

        public static string GetActionName() => nameof(PolicyFailAction);

        public override ValueTask<object> Run(ActionContext context, RuleParameter[] ruleParameters)
        {
            // Read from the rule as loaded: the policy JSON is read with Newtonsoft, so the context
            // values are JTokens.
            var procedures = JToken.FromObject(context.GetParentRuleResult().Rule.Actions.OnSuccess.Context[ProceduresContextName])
                .ToObject<List<PolicyProcedure>>();

            object procedure = procedures.FirstOrDefault(p =>
                (p.LicenseModel == null || p.LicenseModel == _licenseModel) &&
                (p.LicenseType == null || p.LicenseType == _licenseType));
            return new ValueTask<object>(procedure);
        }
    }
}
