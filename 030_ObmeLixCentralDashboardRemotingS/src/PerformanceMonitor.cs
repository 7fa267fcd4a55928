/*
 * Times sync runs and logs throughput when monitoring is on, and does nothing when it is off.
 * CreateInstance picks either the timing implementation or the empty one, so callers make the same
 * Begin/End calls in both cases. Each End measures from the start tick kept by the same instance's
 * Begin. The totals are static and shared by all instances: central totals are kept per branch
 * name, branch totals as single counters. The Show and Print methods log the totals and the
 * average time per 100 records.
 */
using System;
using System.Collections.Generic;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public abstract class PerformanceMonitor
    {
        public abstract void CentralSyncBegin();
        public abstract void CentralSyncEnd(string branchName,int recordCount);
        public abstract void ShowCentralPerformanceInfo(string branchName);

        public abstract void BranchSyncBegin();
        public abstract void BranchSyncEnd(int recordCount);
        public abstract void BranchRemoteCallBegin();
        public abstract void BranchRemoteCallEnd();
        public abstract void PrintBranchPerformanceInfo();

        public static PerformanceMonitor CreateInstance(bool bMonitor)
        {
            if (bMonitor)
            {
                return new RealPerformanceMonitor();
            }
            else
            {
                return new DumyPerformanceMonitor();
            }
        }
    }

    public class DumyPerformanceMonitor : PerformanceMonitor
    {
        public override void CentralSyncBegin()
        {
        }

        public override void CentralSyncEnd(string branchName,int recordCount)
        {
        }

        public override void ShowCentralPerformanceInfo(string branchName)
        {
        }

        public override void BranchSyncBegin()
        {
        }

        public override void BranchSyncEnd(int recordCount)
        {
        }

        public override void BranchRemoteCallBegin()
        {
        }

        public override void BranchRemoteCallEnd()
        {
        }

        public override void PrintBranchPerformanceInfo()
        {
        }
    }

    public class RealPerformanceMonitor : PerformanceMonitor
    {
        private static LogWriter logWriter = new LogWriter();

        /// <summary>
        /// Start tick of the current central sync on this instance; CentralSyncEnd measures from
        /// it, so Begin must be called first.
        /// </summary>
        private long centralSyncBeginTick = 0L;

        // key: branch name; value : tick
        private static Dictionary<string, long> totalCentralSyncTicks = new Dictionary<string, long>();
        // key: branch name; value : record
        private static Dictionary<string, int> totalCentralSyncRecords = new Dictionary<string,int>();

        private long branchSyncBeginTick = 0L;
        private long branchRemotCallBeginTick = 0L;

        /// <summary>
        /// Static, so every instance adds to these same totals.
        /// </summary>
        private static long totalBranchSyncTicks = 0L;
        private static int totalBranchSyncRecords = 0;
        private static long totalBranchRemotCallTicks = 0L;

        public override void CentralSyncBegin()
        {
            centralSyncBeginTick = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Adds the elapsed ticks and the records to the branch's totals. Tick totals stay below
        /// Int64.MaxValue / 100 because ShowCentralPerformanceInfo multiplies them by 100, and
        /// record totals stay below Int32.MaxValue. When either limit would be passed, both totals
        /// of that branch are reset to 0 and the amount that hit the limit is dropped.
        /// </summary>
        public override void CentralSyncEnd(string branchName,int recordCount)
        {
            long currentTick = DateTime.Now.Ticks;
            long deltaTick = currentTick - this.centralSyncBeginTick;
            if (totalCentralSyncTicks.ContainsKey(branchName))
            {
                if (totalCentralSyncTicks[branchName] < (Int64.MaxValue / 100 - deltaTick))
                {
                    totalCentralSyncTicks[branchName] += deltaTick;
                }
                else
                {
                    CentralPerformanceData(branchName);
                }
            }
            else
            {
                totalCentralSyncTicks.Add(branchName,deltaTick);
            }

            if (totalCentralSyncRecords.ContainsKey(branchName))
            {
                if (totalCentralSyncRecords[branchName] < (Int32.MaxValue - recordCount))
                {
                    totalCentralSyncRecords[branchName] += recordCount;
                }
                else
                {
                    CentralPerformanceData(branchName);
                }
            }
            else
            {
                totalCentralSyncRecords.Add(branchName,recordCount);
            }
        }

        /// <summary>
        /// Logs only when the branch has at least one record, which also avoids a division by zero.
        /// Example: 50,000,000 ticks (5 s) over 1000 records gives 5,000,000,000 / 1000 = 5,000,000
        /// ticks, or 0.5 s per 100 records. FATAL is the level every performance log here uses.
        /// </summary>
        public override void ShowCentralPerformanceInfo(string branchName)
        {
            if (totalCentralSyncRecords.ContainsKey(branchName)
                && totalCentralSyncTicks.ContainsKey(branchName)
                && totalCentralSyncRecords[branchName] > 0)
            {
                logWriter.Write(
                    string.Format("Performance Info: Branch name: {0}, totalRecords: {1}, totalTime: {2}, averageTimePer100Records: {3}",
                    branchName,
                    totalCentralSyncRecords[branchName],
                    TimeSpan.FromTicks(totalCentralSyncTicks[branchName]),
                    TimeSpan.FromTicks((totalCentralSyncTicks[branchName] * 100) / totalCentralSyncRecords[branchName])),
                    LogLevel.FATAL);
            }
        }

        private void CentralPerformanceData(string branchName)
        {
            totalCentralSyncTicks[branchName] = 0L;
            totalCentralSyncRecords[branchName] = 0;
        }

        public override void BranchSyncBegin()
        {
            branchSyncBeginTick = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Unlike CentralSyncEnd, the totals are cleared first and the current delta and count are
        /// still added, so after a reset the totals hold only this run. The reset also clears the
        /// remote-call total.
        /// </summary>
        public override void BranchSyncEnd(int recordCount)
        {
            long currentTick = DateTime.Now.Ticks;
            long deltaTick = currentTick - this.branchSyncBeginTick;
            if (totalBranchSyncTicks > (Int64.MaxValue / 100 - deltaTick) || totalBranchSyncRecords > (Int32.MaxValue - recordCount))
            {
                ClearBranchPerfmanceData();
            }

            totalBranchSyncRecords += recordCount;
            totalBranchSyncTicks += deltaTick;
        }

        public override void BranchRemoteCallBegin()
        {
            branchRemotCallBeginTick = DateTime.Now.Ticks;
        }

        /// <summary>
        /// When the limit is reached, all branch totals are cleared and this call's time is
        /// dropped.
        /// </summary>
        public override void BranchRemoteCallEnd()
        {
            long currentTick = DateTime.Now.Ticks;
            long deltaTick = currentTick - this.branchRemotCallBeginTick;
            if ( totalBranchRemotCallTicks > (Int64.MaxValue / 100 - deltaTick))
            {
                ClearBranchPerfmanceData();
                return;
            }

            totalBranchRemotCallTicks += deltaTick;
        }

        /// <summary>
        /// Both averages divide by the same sync record total; with no records, nothing is logged.
        /// </summary>
        public override void PrintBranchPerformanceInfo()
        {
            if (totalBranchSyncRecords > 0)
            {
                logWriter.Write(string.Format("Performance Info: totalSyncRecords: {0}, totalRemoteCallTime: {1}, averageRemoteCallTimePer100Records: {2}",
                    totalBranchSyncRecords, TimeSpan.FromTicks(totalBranchRemotCallTicks), TimeSpan.FromTicks((totalBranchRemotCallTicks * 100) / totalBranchSyncRecords)), LogLevel.FATAL);
                logWriter.Write(string.Format("Performance Info: totalSyncRecords: {0}, totalSyncTime: {1}, averageSyncTimePer100Records: {2}",
                    totalBranchSyncRecords, TimeSpan.FromTicks(totalBranchSyncTicks), TimeSpan.FromTicks((totalBranchSyncTicks * 100) / totalBranchSyncRecords)), LogLevel.FATAL);
            }
        }

        private void ClearBranchPerfmanceData()
        {
            totalBranchRemotCallTicks = 0L;
            totalBranchSyncRecords = 0;
            totalBranchSyncTicks = 0L;
        }
    }
}
