/*
 * Evaluates rule workflows against the current operating system or database server and returns a
 * compliance result. ComplianceController blocks on each call and moves to the next policy when
 * the result is Error.
 */
using CertifiedVersionEngine.DataModel;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.Models;
using RulesEngine.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CertifiedVersionEngine.PolicyHandler
{
    public interface IRuleEvaluator
    {
        Task<ComplianceResult> EvaluateOsPolicyAsync(IEnumerable<WorkflowRules> rules, OperatingSystemWorkflow operatingSystemWorkflow, DataModel.OperatingSystem operatingSystem);

        Task<ComplianceResult> EvaluateDbServerPolicyAsync(IEnumerable<WorkflowRules> rules, DatabaseServerWorkflow databaseServerWorkflow, Database database);
    }
}
