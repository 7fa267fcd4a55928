/*
 * Holds the notification bookkeeping for one rule. Timestamps are strings in
 * CveDataStoreContext.DateTimeFormat, and MutedTimestamp stays null until the rule is muted.
 */
using System.ComponentModel.DataAnnotations;

namespace CertifiedVersionEngine.Store
{
  public class RuleNotificationEntity
  {
    [Key]
    public string ProductId { get; set; }

    [Key]
    public string ProductVersion { get; set; }

    [Key]
    public PolicyType PolicyType { get; set; }

    [Key]
    public string RuleUuid { get; set; }

    public string EngineMutexId { get; set; }

    public int NotificationCount { get; set; }

    public string LastNotificationTimestamp { get; set; }

    public string MutedTimestamp { get; set; }
  }
}
