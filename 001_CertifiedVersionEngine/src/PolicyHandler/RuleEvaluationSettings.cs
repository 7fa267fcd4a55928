/*
 * Builds the RulesEngine settings used for rule evaluation. ExpressionUtils is exposed to rule
 * expressions, and the PolicyFailAction name is registered with a factory that creates a new
 * PolicyFailAction each time, bound to the given license model and type. Exceptions are not turned
 * into error messages.
 */
using System;
using System.Collections.Generic;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.DataModel.RulesEngine.Actions;
using RulesEngine;
using RulesEngine.Actions;
using RulesEngine.HelperFunctions;
using RulesEngine.Models;

namespace CertifiedVersionEngine.PolicyHandler
{
  public class RuleEvaluationSettings
  {
    public ReSettings Settings { get; }

    public RuleEvaluationSettings(
        LicenseModel licenseModel,
        LicenseType licenseType)
    {
      Settings = new ReSettings
      {
        CustomTypes = new []{ typeof(ExpressionUtils) },
        CustomActions = new Dictionary<string, Func<ActionBase>> {
          {
            PolicyFailAction.GetActionName(),
            () => new PolicyFailAction(licenseModel, licenseType)
          },
        },
        EnableExceptionAsErrorMessage = false
      };
    }
  }
}
