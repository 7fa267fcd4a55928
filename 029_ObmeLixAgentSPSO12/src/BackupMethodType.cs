/*
 * Backup method values; Diff is a second name for Differential, both 2.
 */
namespace ObmeLix.Agent.SPSO12
{
    public enum BackupMethodType
    {
        None = 0,
        Full = 1,
        Differential = 2,
        Diff = Differential
    }
} //namespace
