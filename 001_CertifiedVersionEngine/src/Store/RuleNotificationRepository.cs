/*
 * Tracks how often each policy rule has notified and when it was last shown or muted, with records
 * scoped to the product id and version from InitializeData. Every public method finds its record
 * through GetRecord, only IncrementNotificationCount creates one, and each method that changes
 * data saves at once. Timestamps are written in local time in the context's format and parsed back
 * with the invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using CertifiedVersionEngine.Configuration;
using CertifiedVersionEngine.DataModel;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.Models;

namespace CertifiedVersionEngine.Store
{
  public class RuleNotificationRepository : IRuleNotificationRepository
  {
    private readonly CveDataStoreContext _dataContext;
    private readonly InitializeData _initData;
    private readonly RuntimeConfiguration _runtimeConfiguration;

    public RuleNotificationRepository(
        CveDataStoreContext dataContext,
        InitializeData initData,
        RuntimeConfiguration runtimeConfiguration)
    {
      _dataContext = dataContext;
      _initData = initData;
      _runtimeConfiguration = runtimeConfiguration;
    }

    public void IncrementNotificationCount(PolicyProcedure procedure, PolicyType policyType)
    {
      var uuid = procedure.Uuid.ToString();
      RuleNotificationEntity rule = GetRecord(uuid, policyType);

      if (rule == null)
      {
        rule = CreateRecord(uuid, policyType);
        _dataContext.RuleNotifications.Add(rule);
      }

      // For once-per-instance nags the count belongs to one engine run. A record stamped with
      // mutex id A and count 3, seen by engine B, becomes B with count 0, and the line below
      // raises it to 1. A newly created record already carries the current id, so it is not reset.
      if (procedure.Notification.NagType == NagType.OncePerInstance &&
          rule.EngineMutexId != _runtimeConfiguration.EngineMutexId)
      {
        rule.EngineMutexId = _runtimeConfiguration.EngineMutexId;
        rule.NotificationCount = 0;
      }

      rule.NotificationCount++;
      rule.LastNotificationTimestamp = DateTime.Now.ToString(CveDataStoreContext.DateTimeFormat);
      _dataContext.SaveChanges();
    }

    public int GetNotificationCount(string uuid, PolicyType policyType)
    {
      RuleNotificationEntity rule = GetRecord(uuid, policyType);
      // No record means the rule has never notified, so the result is 0.
      return rule?.NotificationCount ?? 0;
    }

    public void MuteNotifications(string uuid, PolicyType policyType)
    {
      RuleNotificationEntity rule = GetRecord(uuid, policyType);

      // Muting a rule that has never notified does nothing, so a later GetMutedTimestamp still
      // returns default.
      if (rule != null)
      {
        rule.MutedTimestamp = DateTime.Now.ToString(CveDataStoreContext.DateTimeFormat);
        _dataContext.SaveChanges();
      }
    }

    public void DeleteNotifications(string uuid, PolicyType policyType)
    {
      RuleNotificationEntity rule = GetRecord(uuid, policyType);

      if (rule != null)
      {
        _dataContext.Remove(rule);
        _dataContext.SaveChanges();
      }
    }

    public DateTime GetLastNotificationTimeStamp(string uuid, PolicyType policyType)
    {
      RuleNotificationEntity rule = GetRecord(uuid, policyType);

      // Returns default(DateTime), which is DateTime.MinValue, when no record exists.
      return
          rule != null
              ? DateTime.ParseExact(
                  rule.LastNotificationTimestamp,
                  CveDataStoreContext.DateTimeFormat,
                  CultureInfo.InvariantCulture)
              : default;
    }

    public DateTime GetMutedTimestamp(string uuid, PolicyType policyType)
    {
      RuleNotificationEntity rule = GetRecord(uuid, policyType);

      // MutedTimestamp is null until MuteNotifications runs, so both missing cases return default.
      return
          rule != null && rule.MutedTimestamp != null
              ? DateTime.ParseExact(
                  rule.MutedTimestamp,
                  CveDataStoreContext.DateTimeFormat,
                  CultureInfo.InvariantCulture)
              : default;
    }

    /// <summary>
    /// SingleOrDefault throws if more than one row matches, which the composite key rules out.
    /// </summary>
    private RuleNotificationEntity GetRecord(string uuid, PolicyType policyType)
    {
      var productId = _initData.ProductId;
      var productVersion = _initData.ProductVersion;
      return _dataContext.RuleNotifications
          .Where(r => r.ProductId == productId &&
                      r.ProductVersion == productVersion &&
                      r.PolicyType == policyType &&
                      r.RuleUuid == uuid)
          .SingleOrDefault();
    }

    private RuleNotificationEntity CreateRecord(string uuid, PolicyType policyType)
    {
      return new RuleNotificationEntity
      {
        ProductId = _initData.ProductId,
        ProductVersion = _initData.ProductVersion,
        PolicyType = policyType,
        RuleUuid = uuid,
        EngineMutexId = _runtimeConfiguration.EngineMutexId,
        NotificationCount = 0,
      };
    }
  }
}
